/*
 * Handles the player's weapon hits. Each shot spawns a muzzle particle at the player's right hand,
 * then casts a ray from the player's position along a camera ray aimed at a fixed screen point.
 * Whatever collider the ray reaches first gets a reaction chosen by its tag: zombies and bosses
 * take damage, are marked as having spotted the player and get a blood or flame effect,
 * "zombieBody" colliders are pushed, and anything else gets an impact effect. Start, and then
 * GetObjectsRef, must run before any Shoot method, because every shot uses the player and hand
 * transforms that GetObjectsRef caches.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class bulletManager : MonoBehaviour {
	 /// <summary>
	 /// Prefabs cloned for each hit: mBulletRef for scenery impacts, mBulletBloodRef for hits on
	 /// zombies, bosses and bodies.
	 /// </summary>
	 public GameObject mBulletRef;
	 public GameObject mBulletBloodRef;
	 /// <summary>
	 /// mFireRef is the flame cloned for most fire hits. mFireRef2 is cloned at most once per
	 /// target, when its energy falls below 1, and its clone is faded out by SetFireToDie.
	 /// </summary>
	 public GameObject mFireRef;
	 public GameObject mFireRef2;
	 /// <summary>
	 /// Muzzle prefab, cloned on every bullet and chainsaw shot; its own emitter is also moved onto
	 /// the hand in GetObjectsRef.
	 /// </summary>
	 public GameObject mGunShootRef;
	 public GameObject mFireShootRef;
	 Transform mPlayerTransform;
	 Transform mPlayerRightHand;
	 /// <summary>
	 /// Scratch references shared by all calls; each shot overwrites them, so they only ever hold
	 /// the latest clone.
	 /// </summary>
	 GameObject mBulletClone;
	 GameObject mBulletClone2;
	 GameObject mFireClone;
	 ParticleEmitter mFireShoot;
	 ParticleEmitter mGunShoot;
	 GameObject mGunShootClone;
	
	 Vector3 mGunShootOffsetPos;
	 Vector3 mPlayerOffsetPos;
	
	 Vector3 zombieHitDir;
	 bool rayHitSomething = false;
	 ParticleAnimator myBulletParticleAnimator;
	 ParticleAnimator myFireParticleAnimator2;
	
	 /// <summary>
	 /// Last zombie or boss hit; overwritten by every hit of that kind.
	 /// </summary>
	 zombie tempZombie;
	
	 boss tempZombie2;
	
	 Vector3 rayDir;
	 public Camera mCam;
	 Ray ray;
	
	 bool Debug = true;

	 /// <summary>
	 /// Turns off emission on the prefab objects and caches the flame and muzzle emitters. It then
	 /// yields and schedules GetObjectsRef through Invoke, so the player lookup runs after this
	 /// object's first frame.
	 /// </summary>
	 public IEnumerator Start () {
		// Instantiate copies these components, so clones start with emission off; each hit branch
		// sets emit to true on its own clone.
		mBulletRef.particleEmitter.emit = false;
		mFireRef.particleEmitter.emit = false;
		mFireRef2.particleEmitter.emit = false;
		myFireParticleAnimator2 = mFireRef2.GetComponent(typeof(ParticleAnimator)) as ParticleAnimator;
		mFireShoot =  mFireShootRef.GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;	
		mGunShoot =  mGunShootRef.GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;	
		yield return new WaitForSeconds(0);
		Invoke("GetObjectsRef",0);	
		if(Debug)print("end start bullet");
	}

	 /// <summary>
	 /// Looks up the object named "player" and its right-hand bone by hierarchy path; if either is
	 /// missing, the .transform access throws.
	 /// </summary>
	 public void GetObjectsRef () {
		mPlayerTransform = GameObject.Find("player").transform;
		mPlayerRightHand = mPlayerTransform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand").transform;
		// Moves the flame emitter onto the hand, then shifts it in local space by 0.5 down and 3
		// along x. It is then aimed along the hand's negative right axis and parented to the hand
		// so it follows the animation.
		mFireShoot.transform.position = mPlayerRightHand.position;
		Vector3 fireLocalPos = mFireShoot.transform.localPosition;
		fireLocalPos.y-=0.5f;
		fireLocalPos.x+=3;
		mFireShoot.transform.localPosition = fireLocalPos;
		mFireShoot.transform.rotation= mPlayerTransform.rotation;
		mFireShoot.transform.forward = -mPlayerRightHand.right;
		mFireShoot.transform.parent = mPlayerRightHand;
		
		// Same placement for the muzzle emitter: dropped 0.5, with no x shift.
		mGunShoot.transform.position = mPlayerRightHand.position;
		Vector3 gunLocalPos = mGunShoot.transform.localPosition;
		gunLocalPos.y-=0.5f;
		mGunShoot.transform.localPosition = gunLocalPos;
		mGunShoot.transform.parent = mPlayerRightHand;
	}
	
	 /// <summary>
	 /// Only the height of pos is used, because its x and z are replaced by the player's position.
	 /// The ray direction comes from a fixed point in a 480 by 320 layout, aimed higher for the
	 /// minigun (y 210) than for other guns (y 185), and the ray reaches 180 units.
	 /// </summary>
	 public void ShootBullet ( Vector3 pos, float shootParticleFowardOffset, int damageInt, bool isMiniGun ) {
		RaycastHit hit;
		// The muzzle clone is placed shootParticleFowardOffset ahead of the hand and 0.5 to the
		// player's left, then parented to the hand until it is destroyed after 1.55 s.
		mGunShootClone = Instantiate (mGunShootRef,mPlayerRightHand.position ,Quaternion.identity) as GameObject;
		mGunShootClone.transform.forward = mPlayerTransform.forward;
		mGunShootClone.transform.position = mGunShootClone.transform.position + (mPlayerTransform.forward*shootParticleFowardOffset);
		mGunShootClone.transform.position = mGunShootClone.transform.position + (mPlayerTransform.right*-0.5f);
		mGunShootClone.transform.rotation= mPlayerTransform.rotation;
		mGunShootClone.particleEmitter.emit = true;
		mGunShootClone.transform.parent = mPlayerRightHand;
		Destroy( mGunShootClone, 1.55f);
		
		pos.x=mPlayerTransform.position.x;
		pos.z=mPlayerTransform.position.z;
		// Only the direction of this camera ray is used; the cast starts from pos, not from the
		// camera.
		if(isMiniGun)
			ray = mCam.ScreenPointToRay( DontDoFuckedUpMath( new Vector3( 270, 210, 0))   );
		else
			ray = mCam.ScreenPointToRay( DontDoFuckedUpMath( new Vector3( 270, 185, 0))   );
		if (Physics.Raycast(pos, ray.direction, out hit,180)){
			// A "zombies" collider must carry a zombie component, and a "boss" collider a boss
			// component, or the damage call throws.
			if(hit.collider.tag == "zombies"){
				if(Debug)print("A zombie was hit!");
				tempZombie = hit.collider.GetComponent(typeof (zombie)) as zombie;
				tempZombie.DamageZombie(damageInt);
				zombieHitDir = hit.transform.forward;							
				mBulletClone = Instantiate (mBulletBloodRef,hit.point ,Quaternion.identity) as GameObject;
				mBulletClone.particleEmitter.emit = true;
				mBulletClone.transform.forward = hit.normal;
				// The blood effect faces along the surface normal and is sunk 0.5 behind the hit
				// point, into the target.
				mBulletClone.transform.position = hit.point + (hit.normal*-0.5f);
				Destroy( mBulletClone, 1.9f);
				// Set after the damage, so a zombie that is shot from behind still reacts to the
				// player.
				tempZombie.playerSpotted=true;
			} else if(hit.collider.tag == "boss"){
				if(Debug)print("A zombie was hit!");
				tempZombie2 = hit.collider.GetComponent(typeof (boss)) as boss;
				tempZombie2.DamageZombie(damageInt);
				zombieHitDir = hit.transform.forward;							
				mBulletClone = Instantiate (mBulletBloodRef,hit.point ,Quaternion.identity) as GameObject;
				mBulletClone.particleEmitter.emit = true;
				mBulletClone.transform.forward = hit.normal;
				mBulletClone.transform.position = hit.point + (hit.normal*-0.5f);
				Destroy( mBulletClone, 1.9f);
				tempZombie2.playerSpotted=true;
			} else if(hit.collider.tag == "zombieBody"){
				// Bodies take no damage. They get an explosion push of force 150 at the hit point,
				// with radius 6 and upward modifier 6, plus a force of 300 along the player's
				// facing.
				hit.collider.rigidbody.AddExplosionForce(150,hit.point, 6, 6);
				hit.collider.rigidbody.AddForceAtPosition(mPlayerTransform.forward*300,hit.point);
				if(Debug)print("A zombie was hit!");
				zombieHitDir = hit.transform.forward;							
				mBulletClone = Instantiate (mBulletBloodRef,hit.point ,Quaternion.identity) as GameObject;
				mBulletClone.particleEmitter.emit = true;
				mBulletClone.transform.forward = hit.normal;
				mBulletClone.transform.position = hit.point + (hit.normal*-0.5f);
				Destroy( mBulletClone, 1.9f);
			} else {
				if(Debug)print("Scenery was hit!");
				mBulletClone = Instantiate (mBulletRef,hit.point ,Quaternion.identity) as GameObject;
				mBulletClone.particleEmitter.emit = true;
				mBulletClone.transform.forward = hit.normal;
				// Scenery particles live exactly 1 s, which matches the 1 s Destroy.
				mBulletClone.particleEmitter.minEnergy = 1;
				mBulletClone.particleEmitter.maxEnergy = 1;
				Destroy( mBulletClone, 1);
			}
		}		
	}
	 /// <summary>
	 /// Works like ShootBullet, but the ray reaches only 6 units and always uses the y 185 aim
	 /// point. Blood particles are enlarged to between 1.8 and 2.1, scenery sparks live 1.5 s, and
	 /// "zombieBody" colliders fall into the scenery branch.
	 /// </summary>
	 public void ShootChainSaw ( Vector3 pos, float shootParticleFowardOffset, int damageInt ) {
		RaycastHit hit;
		mGunShootClone = Instantiate (mGunShootRef,mPlayerRightHand.position ,Quaternion.identity) as GameObject;
		mGunShootClone.transform.forward = mPlayerTransform.forward;
		mGunShootClone.transform.position = mGunShootClone.transform.position + (mPlayerTransform.forward*shootParticleFowardOffset);
		mGunShootClone.transform.position = mGunShootClone.transform.position + (mPlayerTransform.right*-0.5f);
		mGunShootClone.transform.rotation= mPlayerTransform.rotation;
		mGunShootClone.particleEmitter.emit = true;
		mGunShootClone.transform.parent = mPlayerRightHand;
		Destroy( mGunShootClone, 1.55f);
		
		pos.x=mPlayerTransform.position.x;
		pos.z=mPlayerTransform.position.z;
		ray = mCam.ScreenPointToRay( DontDoFuckedUpMath( new Vector3( 270, 185, 0))   );
		if (Physics.Raycast(pos, ray.direction, out hit,6)){
			if(hit.collider.tag == "zombies"){
				if(Debug)print("A zombie was hit!");
				tempZombie = hit.collider.GetComponent(typeof (zombie)) as zombie;
				tempZombie.DamageZombie(damageInt);							
				mBulletClone = Instantiate (mBulletBloodRef,hit.point ,Quaternion.identity) as GameObject;
				mBulletClone.particleEmitter.emit = true;
				mBulletClone.particleEmitter.minSize = 1.8f;
				mBulletClone.particleEmitter.maxSize = 2.1f;
				mBulletClone.transform.forward = hit.normal;
				mBulletClone.transform.position = hit.point + (hit.normal*-0.5f);
				Destroy( mBulletClone, 1.9f);
				tempZombie.playerSpotted=true;
			} else if(hit.collider.tag == "boss"){
				if(Debug)print("A zombie was hit!");
				tempZombie2 = hit.collider.GetComponent(typeof (boss)) as boss;
				tempZombie2.DamageZombie(damageInt);							
				mBulletClone = Instantiate (mBulletBloodRef,hit.point ,Quaternion.identity) as GameObject;
				mBulletClone.particleEmitter.emit = true;
				mBulletClone.particleEmitter.minSize = 1.8f;
				mBulletClone.particleEmitter.maxSize = 2.1f;
				mBulletClone.transform.forward = hit.normal;
				mBulletClone.transform.position = hit.point + (hit.normal*-0.5f);
				Destroy( mBulletClone, 1.9f);
				tempZombie2.playerSpotted=true;
			} else {
				if(Debug)print("Scenery was hit!");
				mBulletClone = Instantiate (mBulletRef,hit.point ,Quaternion.identity) as GameObject;
				mBulletClone.particleEmitter.emit = true;
				mBulletClone.transform.forward = hit.normal;
				mBulletClone.particleEmitter.minEnergy = 1.5f;
				mBulletClone.particleEmitter.maxEnergy = 1.5f;
				Destroy( mBulletClone, 1.5f);
			}
		}		
	}
	
	 /// <summary>
	 /// Toggles the continuous flame particles on the hand; ShootFire does the damage raycast
	 /// separately.
	 /// </summary>
	 public void SetShootingFlame ( bool value ) {mFireShoot.emit = value;}
	
	 /// <summary>
	 /// Moves the flame emitter to pos, then casts from pos with z taken from the player and y
	 /// raised by 1. The cast follows the y 185 aim direction for 25 units.
	 /// </summary>
	 public void ShootFire ( Vector3 pos, int damageInt ) {
		// Fixed to true, so the burning-death branch runs only when GetZombieBigFight() returns
		// false.
		bool isMiniGun = true;
		RaycastHit hit;
		mFireShoot.transform.position= pos;
		pos.z=mPlayerTransform.position.z;
		pos.y=pos.y+1;
		ray = mCam.ScreenPointToRay( DontDoFuckedUpMath( new Vector3( 270, 185, 0))   );
		if(Debug)print("FIRE!:"+ray.direction);
		if (Physics.Raycast(pos, ray.direction, out hit,25)){
			if(hit.collider.tag == "zombies"){
				if(Debug)print("A zombie was hit!");
				tempZombie = hit.collider.GetComponent(typeof (zombie)) as zombie;
				tempZombie.DamageZombie(damageInt);
				// Energy is read after the damage. Above 1 gives a short flame at the hit point.
				// Below 1, with blood splat still allowed, gives the long burning effect. Anything
				// else goes to the last branch; for example, energy of exactly 1 lands there.
				if(tempZombie.GetZombieEnergy()>1){
					mBulletClone = Instantiate (mFireRef,hit.point ,Quaternion.identity) as GameObject;
					mBulletClone.particleEmitter.emit = true;
					mBulletClone.transform.forward = hit.normal;
					mBulletClone.transform.position = hit.point + (hit.normal*-0.5f);
					Destroy( mBulletClone, 2.9f);
				} else if( tempZombie.GetZombieEnergy()<1 && tempZombie.GetZombieCanBloodSplat()==true && tempZombie.GetZombieBigFight()!=isMiniGun){
					// Cleared before spawning, so later hits on the same zombie skip this branch
					// and the long fire appears only once.
					tempZombie.SetZombieCanBloodSplat(false);
					mBulletClone = Instantiate (mFireRef2,tempZombie.GetZombieAttachHitZoneFirePos()  ,Quaternion.identity) as GameObject;
					mBulletClone.particleEmitter.emit = true;
					mBulletClone.transform.forward = hit.normal;
					mBulletClone.transform.position = hit.point + (hit.normal*-0.5f);
					// Parented to the zombie's attach zone so the fire follows it until
					// SetFireToDie detaches it after 3 s; the clone is destroyed at 9 s.
					mBulletClone.transform.parent = tempZombie.GetZombieAttachHitZone();
					Destroy( mBulletClone, 9);
					StartCoroutine(SetFireToDie(3,mBulletClone.particleEmitter));
				} else {
					mBulletClone = Instantiate (mFireRef,hit.point ,Quaternion.identity) as GameObject;
					mBulletClone.particleEmitter.emit = true;
					mBulletClone.transform.forward = hit.normal;
					// This flame is parented to whatever transform was hit, so it moves with the
					// zombie for its 2.9 s life.
					mBulletClone.transform.parent = hit.transform;
					mBulletClone.transform.position = hit.point + (hit.normal*-0.5f);
					Destroy( mBulletClone, 2.9f);
				}
				tempZombie.playerSpotted=true;
			} else if(hit.collider.tag == "boss"){
				if(Debug)print("A zombie was hit!");
				if(myBulletParticleAnimator != null)
					myBulletParticleAnimator.doesAnimateColor = true;
				tempZombie2 = hit.collider.GetComponent(typeof (boss)) as boss;
				tempZombie2.DamageZombie(damageInt);
				if(tempZombie2.GetZombieEnergy()>1){
					mBulletClone = Instantiate (mFireRef,hit.point ,Quaternion.identity) as GameObject;
					mBulletClone.particleEmitter.emit = true;
					mBulletClone.transform.forward = hit.normal;
					mBulletClone.transform.position = hit.point + (hit.normal*-0.5f);
					mBulletClone.transform.parent = tempZombie2.GetZombieAttachHitZone();
					Destroy( mBulletClone, 2.9f);
				} else if( tempZombie2.GetZombieEnergy()<1 && tempZombie2.GetZombieCanBloodSplat()==true && tempZombie2.GetZombieBigFight()!=isMiniGun){
					tempZombie2.SetZombieCanBloodSplat(false);
					mBulletClone = Instantiate (mFireRef2,tempZombie2.GetZombieAttachHitZoneFirePos()  ,Quaternion.identity) as GameObject;
					mBulletClone.particleEmitter.emit = true;
					mBulletClone.transform.forward = hit.normal;
					mBulletClone.transform.position = hit.point + (hit.normal*-0.5f);
					// Unlike the zombie case, this clone is not parented, so it stays where it was
					// spawned.
					Destroy( mBulletClone, 9);
					StartCoroutine(SetFireToDie(3,mBulletClone.particleEmitter));
				} else {
					mBulletClone = Instantiate (mFireRef,hit.point ,Quaternion.identity) as GameObject;
					mBulletClone.particleEmitter.emit = true;
					mBulletClone.transform.forward = hit.normal;
					mBulletClone.transform.position = hit.point + (hit.normal*-0.5f);
					mBulletClone.transform.parent = tempZombie2.GetZombieAttachHitZone();
					Destroy( mBulletClone, 2.9f);
				}
				tempZombie2.playerSpotted=true;
			} else {
				if(Debug)print("Scenery was hit!");
				mBulletClone = Instantiate (mFireRef,hit.point ,Quaternion.identity) as GameObject;
				mBulletClone.particleEmitter.emit = true;
				mBulletClone.transform.forward = hit.normal;
				Destroy( mBulletClone, 2.9f);
			}
		}		
	}
	
	 /// <summary>
	 /// Waits secs seconds, detaches the emitter, and then every 0.5 s lowers both emissions by 1,
	 /// minSize by 0.4 and maxSize by 0.5. Each value already at 0 or below adds 1 to temps on that
	 /// tick, and the count carries across ticks. The loop ends once temps reaches 4. For example,
	 /// a minSize of 1 goes to 0.6, then 0.2, then -0.2, and only then starts counting.
	 /// </summary>
	 public IEnumerator SetFireToDie ( int secs, ParticleEmitter mBClone  ) {
		yield return new WaitForSeconds(secs);
		mBClone.transform.parent = null;
		int temps = 0;
		while(temps < 4){
			yield return new WaitForSeconds(0.5f);
			if(mBClone.minEmission>0)
				mBClone.minEmission-=1;
			else
				temps++;
			if(mBClone.maxEmission>0)
				mBClone.maxEmission-=1;
			else
				temps++;
			if(mBClone.minSize>0)
				mBClone.minSize-=0.4f;
			else
				temps++;
			if(mBClone.maxSize>0)
				mBClone.maxSize-=0.5f;
			else
				temps++;
		}
	}
	
	 /// <summary>
	 /// Scales a point given in a 480 by 320 layout to the current screen size and leaves z
	 /// unchanged. On a 960 by 640 screen, (270, 185) becomes (540, 370).
	 /// </summary>
	 public Vector3 DontDoFuckedUpMath ( Vector3 vector3 ) {
		vector3.x = Screen.width * ( vector3.x / 480 ); 
		vector3.y = Screen.height * ( vector3.y / 320 );
		return vector3;
	}
}
