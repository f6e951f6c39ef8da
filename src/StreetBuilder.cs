/*
 * Builds a level's street layout at startup: a main street ending at a three-way intersection, one
 * branch holding the barrage and an empty street piece, and two side streets, one capped by a
 * crater piece and the other by the level-end piece. Awake reads the saved level index, seeds
 * Unity's Random from it and spawns template pieces, then PositionStreets fills the main street
 * and both side streets through PlaceBuildingsPerStreet and arranges everything else around the
 * intersection. Every random draw here follows a seed derived from the level index, so the same
 * index rebuilds the same layout. The streets must be built in the order main, StreetA, StreetB,
 * because later calls reuse buildings, the last mirrored building and the right2 point that
 * earlier calls leave in fields.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class StreetBuilder : MonoBehaviour
{
	/// <summary>
	/// Assigned in the Inspector. Awake moves it onto the level-end piece's endOfLevelHelper and
	/// parents it there, so it follows that piece when PositionStreets places it; if it is
	/// unassigned, Awake throws before any street is placed.
	/// </summary>
	public Transform endOfLevelTrans;
	/// <summary>
	/// Also assigned in the Inspector; PositionStreets drops it on one of the carPos2 to carPos6
	/// points of whichever side street carries the level end.
	/// </summary>
	public Transform bossHordeTriggerTrans;
	public Transform trigger1;
	public Transform trigger2;
	public Transform trigger3;
	public Transform trigger4;
	public Transform trigger5;
	public Transform trigger6;
	/// <summary>
	/// Read from and written back to the "Level Index" PlayerPrefs key, and used in every seed
	/// below. It is only assigned by this initializer, the constructor and LoadStreetBuilderState.
	/// </summary>
	private int levelIndex = 1;
	private Transform streetsTrans;
	/// <summary>
	/// Building pick for the current slot, 1 to 40; only read within the first loop of
	/// PlaceBuildingsPerStreet.
	/// </summary>
	private int randomInt = 1;
	private int emptyStreet1;
	/// <summary>
	/// World position of the main street's right2 point, stored when the main street is built. The
	/// barrage-3 StreetB pass puts a mirrored building copy here, so it holds the zero vector until
	/// the main street is done.
	/// </summary>
	private Vector3 streetRight2Pos = new Vector3(0f, 0f, 0f);
	private GameObject currentBuilding;
	/// <summary>
	/// Last building of the mirrored row laid by the most recent PlaceBuildingsPerStreet call. In
	/// barrage cases 1 and 3, StreetB's first building is placed at this building's right point,
	/// which at that moment belongs to StreetA.
	/// </summary>
	private GameObject lastBuildingR;
	private GameObject street;
	private GameObject streetA;
	private GameObject streetB;
	/// <summary>
	/// slfbuilding, alfbuilding and blfbuilding receive the first building placed on Street,
	/// StreetA and StreetB; sllbuilding, allbuilding and bllbuilding receive the newest one. Later
	/// streets copy them near the corners, so each pair only holds a value once its street has been
	/// built.
	/// </summary>
	private GameObject slfbuilding;
	private GameObject sllbuilding;
	private GameObject alfbuilding;
	private GameObject allbuilding;
	private GameObject blfbuilding;
	private GameObject bllbuilding;
	private GameObject lastBuilding;
	private GameObject streetEmpty1;
	private GameObject intersectA1;
	private GameObject intersectLevelEnd;
	private GameObject intersectCrater1;
	private GameObject barrage1;
	/// <summary>
	/// dist1 is the current building's length from its origin to its own right point; dist2 is the
	/// distance from that origin to the street's right1 point. The row ends with the first building
	/// whose length exceeds that distance.
	/// </summary>
	private float dist1;
	private float dist2;
	private float dist3;
	private float streetLefttoRight;
	private float streetLeft1toRight1;
	private float streetLeft1toCBuildingRight;
	private float streetLtoR;
	private float streetL1toR1;
	private float streetL1toLBuildingR;
	/// <summary>
	/// Intersection spot (1 to 3) that holds the barrage; 0 until PositionStreets runs.
	/// </summary>
	private int randomStreetBarrage;
	/// <summary>
	/// 1 when StreetA carries the level-end piece, 2 when StreetB does; it decides where the boss
	/// horde trigger goes.
	/// </summary>
	private int eolStreet;
	/// <summary>
	/// Pickup templates instantiated in Awake and copied for each placed item. PositionStreets
	/// destroys them once all streets and the crater item are placed, so no item placement may run
	/// after that.
	/// </summary>
	private GameObject streetItemAmmo;
	private GameObject streetItemBandage;
	private GameObject streetItemEnergy;
	private GameObject streetItemMedKit;
	private GameObject streetItemAdrenaline;
	/// <summary>
	/// When false, Awake sends a player in demo mode (the demoMode preference set to 1) to scene 1
	/// once the level index passes 2.
	/// </summary>
	private bool isDemo = false;
	/// <summary>
	/// Gates the print calls. Because this field is named Debug, the simple name Debug inside this
	/// class refers to it and not to the UnityEngine.Debug type.
	/// </summary>
	private bool Debug = false;
	/// <summary>
	/// Returns the barrage spot chosen by PositionStreets: 1, 2 or 3 after Awake, 0 before it.
	/// </summary>
	public virtual int GetRandomStreetBarrage()
	{
		return randomStreetBarrage;
	}

	public virtual void Awake()
	{
		// On first run the key is created with 1 and levelIndex keeps its default of 1; otherwise
		// LoadStreetBuilderState reads the key and may switch scenes.
		if (PlayerPrefs.HasKey("Level Index"))
		{
			LoadStreetBuilderState();
		}
		else
		{
			PlayerPrefs.SetInt("Level Index", 1);
		}
		if (Debug)
		{
			MonoBehaviour.print("Level Index is: " + levelIndex);
		}
		// LoadLevel does not return out of Awake, so the rest of this method still runs and builds
		// the streets in this scene.
		if (!isDemo && PlayerPrefs.GetInt("demoMode") == 1 && levelIndex > 2)
		{
			Application.LoadLevel(1);
		}
		// This seed drives the main street's building picks, which are the first draws in
		// PlaceBuildingsPerStreet; level 5, for example, seeds with 10.
		UnityEngine.Random.seed = levelIndex * 2;
		// The main street is an instance of the prefab. StreetA and StreetB are copied from that
		// instance before anything is built onto it, so each starts with the full set of child
		// points and pieces and no cars or items.
		street = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/street/streetPrefab", typeof(GameObject)));
		streetA = (GameObject)UnityEngine.Object.Instantiate(street, Vector3.zero, Quaternion.identity);
		streetB = (GameObject)UnityEngine.Object.Instantiate(street, Vector3.zero, Quaternion.identity);
		streetEmpty1 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/street/streetEmpty", typeof(GameObject)));
		intersectA1 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/street/intersection2", typeof(GameObject)));
		intersectLevelEnd = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/street/intersectionP", typeof(GameObject)));
		intersectCrater1 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/street/streetCraterP", typeof(GameObject)));
		barrage1 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/street/barrage", typeof(GameObject)));
		streetItemAmmo = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/itemsPickup/triggerAmmoP", typeof(GameObject)));
		streetItemBandage = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/itemsPickup/triggerBandageP", typeof(GameObject)));
		streetItemEnergy = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/itemsPickup/triggerEnergyP", typeof(GameObject)));
		streetItemMedKit = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/itemsPickup/triggerMedKitP", typeof(GameObject)));
		streetItemAdrenaline = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/itemsPickup/triggerAdrenalineP", typeof(GameObject)));
		// PlaceBuildingsPerStreet picks its branches by comparing streetP.name with "Street" and
		// "StreetA" and treats other names as StreetB, so these names must be set before
		// PositionStreets runs.
		street.name = "Street";
		streetA.name = "StreetA";
		streetB.name = "StreetB";
		((ZombieTriggerStreet)street.transform.Find("zombieStreetTriggers").GetComponent(typeof(ZombieTriggerStreet))).SetStreetIndex(0);
		((ZombieTriggerStreet)streetA.transform.Find("zombieStreetTriggers").GetComponent(typeof(ZombieTriggerStreet))).SetStreetIndex(1);
		((ZombieTriggerStreet)streetB.transform.Find("zombieStreetTriggers").GetComponent(typeof(ZombieTriggerStreet))).SetStreetIndex(2);

		// Setting the parent keeps the current world position, so the transform is first moved
		// onto the helper and then parented so it follows the level-end piece.
		endOfLevelTrans.transform.position = intersectLevelEnd.transform.Find("endOfLevelHelper").transform.position;
		endOfLevelTrans.parent = intersectLevelEnd.transform.Find("endOfLevelHelper").transform;
		streetEmpty1.name = "StreetEmpty1";
		intersectA1.name = "IntersectA1";
		intersectLevelEnd.name = "IntersectLevelEnd";
		intersectCrater1.name = "IntersectCrater1";
		barrage1.name = "Barrage1";
		// Parked at (-4000, 0, -4000) until PositionStreets moves each piece onto its anchor.
		streetA.transform.position = new Vector3(-4000f, 0f, -4000f);
		streetB.transform.position = new Vector3(-4000f, 0f, -4000f);
		streetEmpty1.transform.position = new Vector3(-4000f, 0f, -4000f);
		intersectA1.transform.position = new Vector3(-4000f, 0f, -4000f);
		intersectLevelEnd.transform.position = new Vector3(-4000f, 0f, -4000f);
		intersectCrater1.transform.position = new Vector3(-4000f, 0f, -4000f);
		barrage1.transform.position = new Vector3(-4000f, 0f, -4000f);
		PositionStreets();
	}

	public virtual void PositionStreets()
	{
		// Building the main street also rescales it along x, so the right point read on the next
		// line already reflects the fitted length.
		PlaceBuildingsPerStreet(street, 0, 0);
		intersectA1.transform.position = street.transform.Find("right").position;
		// Unity's integer Range excludes its max, so this yields 1, 2 or 3; Round and the cast
		// leave the value unchanged.
		randomStreetBarrage = (int)Mathf.Round(UnityEngine.Random.Range(1, 4));
		// Each case puts the barrage and the empty street on one spot and StreetA and StreetB on
		// the other two, with the lower spot going to StreetA. Spot1 faces yaw -90, spot2 yaw 0
		// and spot3 yaw 90; the pieces start unrotated, so each relative Rotate sets the absolute
		// yaw.
		if (randomStreetBarrage == 1)
		{
			barrage1.transform.position = intersectA1.transform.Find("spot1").position;
			barrage1.transform.Rotate(0f, -90f, 0f);
			streetEmpty1.transform.position = intersectA1.transform.Find("spot1").position;
			streetEmpty1.transform.Rotate(0f, -90f, 0f);
			emptyStreet1 = 1;
			streetA.transform.position = intersectA1.transform.Find("spot2").position;
			streetA.transform.Rotate(0f, 0f, 0f);
			PlaceBuildingsPerStreet(streetA, 1, 1);
			streetB.transform.position = intersectA1.transform.Find("spot3").position;
			streetB.transform.Rotate(0f, 90f, 0f);
			PlaceBuildingsPerStreet(streetB, 1, 2);
			// Coin flip, 1 or 2. On 1 the crater caps StreetA and the level end caps StreetB;
			// otherwise they swap. eolStreet records which street got the level end, and the
			// crater's yaw matches the street it sits on.
			if (Mathf.Round(UnityEngine.Random.Range(1, 3)) == 1)
			{
				intersectCrater1.transform.position = streetA.transform.Find("right").position;
				intersectCrater1.transform.Rotate(0f, 0f, 0f);
				intersectLevelEnd.transform.position = streetB.transform.Find("right").position;
				intersectLevelEnd.transform.eulerAngles = streetB.transform.eulerAngles;
				eolStreet = 2;
			}
			else
			{
				intersectCrater1.transform.position = streetB.transform.Find("right").position;
				intersectCrater1.transform.Rotate(0f, 90f, 0f);
				intersectLevelEnd.transform.position = streetA.transform.Find("right").position;
				intersectLevelEnd.transform.eulerAngles = streetA.transform.eulerAngles;
				eolStreet = 1;
			}
		}
		else if (randomStreetBarrage == 2)
		{
			// Barrage on spot2: StreetA takes spot1 and StreetB takes spot3. The argument 2
			// selects the case-2 corner handling in PlaceBuildingsPerStreet.
			barrage1.transform.position = intersectA1.transform.Find("spot2").position;
			barrage1.transform.Rotate(0f, 0f, 0f);
			streetEmpty1.transform.position = intersectA1.transform.Find("spot2").position;
			streetEmpty1.transform.Rotate(0f, 0f, 0f);
			emptyStreet1 = 2;
			streetA.transform.position = intersectA1.transform.Find("spot1").position;
			streetA.transform.Rotate(0f, -90f, 0f);
			PlaceBuildingsPerStreet(streetA, 2, 1);
			streetB.transform.position = intersectA1.transform.Find("spot3").position;
			streetB.transform.Rotate(0f, 90f, 0f);
			PlaceBuildingsPerStreet(streetB, 2, 2);
			if (Mathf.Round(UnityEngine.Random.Range(1, 3)) == 1)
			{
				intersectCrater1.transform.position = streetA.transform.Find("right").position;
				intersectCrater1.transform.Rotate(0f, -90f, 0f);
				intersectLevelEnd.transform.position = streetB.transform.Find("right").position;
				intersectLevelEnd.transform.eulerAngles = streetB.transform.eulerAngles;
				eolStreet = 2;
			}
			else
			{
				intersectCrater1.transform.position = streetB.transform.Find("right").position;
				intersectCrater1.transform.Rotate(0f, 90f, 0f);
				intersectLevelEnd.transform.position = streetA.transform.Find("right").position;
				intersectLevelEnd.transform.eulerAngles = streetA.transform.eulerAngles;
				eolStreet = 1;
			}
		}
		else
		{
			// Barrage on spot3: StreetA takes spot1 and StreetB takes spot2. Both side streets
			// then start from copies of buildings on other streets.
			barrage1.transform.position = intersectA1.transform.Find("spot3").position;
			barrage1.transform.Rotate(0f, 90f, 0f);
			streetEmpty1.transform.position = intersectA1.transform.Find("spot3").position;
			streetEmpty1.transform.Rotate(0f, 90f, 0f);
			emptyStreet1 = 3;
			streetA.transform.position = intersectA1.transform.Find("spot1").position;
			streetA.transform.Rotate(0f, -90f, 0f);
			PlaceBuildingsPerStreet(streetA, 3, 1);
			streetB.transform.position = intersectA1.transform.Find("spot2").position;
			streetB.transform.Rotate(0f, 0f, 0f);
			PlaceBuildingsPerStreet(streetB, 3, 2);
			if (Mathf.Round(UnityEngine.Random.Range(1, 3)) == 1)
			{
				intersectCrater1.transform.position = streetA.transform.Find("right").position;
				intersectCrater1.transform.Rotate(0f, -90f, 0f);
				intersectLevelEnd.transform.position = streetB.transform.Find("right").position;
				intersectLevelEnd.transform.eulerAngles = streetB.transform.eulerAngles;
				eolStreet = 2;
			}
			else
			{
				intersectCrater1.transform.position = streetB.transform.Find("right").position;
				intersectCrater1.transform.Rotate(0f, 0f, 0f);
				intersectLevelEnd.transform.position = streetA.transform.Find("right").position;
				intersectLevelEnd.transform.eulerAngles = streetA.transform.eulerAngles;
				eolStreet = 1;
			}
		}
		// Range(2, 7) gives 2 to 6, so carPos1 is not used for the trigger; the trigger goes on
		// the street that holds the level end.
		int randomCarPosID = (int)Mathf.Round(UnityEngine.Random.Range(2, 7));
		if (eolStreet == 1)
		{
			bossHordeTriggerTrans.transform.position = streetA.transform.Find("carPos" + randomCarPosID).position;
		}
		else
		{
			bossHordeTriggerTrans.transform.position = streetB.transform.Find("carPos" + randomCarPosID).position;
		}
		GameObject triggerItem = null;
		// 1 gives ammo. Otherwise the generator is reseeded with levelIndex + 20 (23 on level 3),
		// and a second draw picks a med kit on 1 or adrenaline on 2.
		int randItem = (int)Mathf.Round(UnityEngine.Random.Range(1, 3));
		if (randItem == 1)
		{
			triggerItem = (GameObject)UnityEngine.Object.Instantiate(streetItemAmmo, Vector3.zero, Quaternion.identity);
		}
		else
		{
			UnityEngine.Random.seed = levelIndex + 20;
			randItem = (int)Mathf.Round(UnityEngine.Random.Range(1, 3));
			if (randItem == 1)
			{
				triggerItem = (GameObject)UnityEngine.Object.Instantiate(streetItemMedKit, Vector3.zero, Quaternion.identity);
			}
			else
			{
				triggerItem = (GameObject)UnityEngine.Object.Instantiate(streetItemAdrenaline, Vector3.zero, Quaternion.identity);
			}
		}
		// The item sits at the origin of streetCraterItem1, and that holder is moved afterwards,
		// so the item moves with it.
		triggerItem.transform.parent = intersectCrater1.transform.Find("streetCraterItem1").transform;
		triggerItem.transform.localPosition = Vector3.zero;
		triggerItem.transform.eulerAngles = new Vector3(0f, UnityEngine.Random.Range(0, 360), 0f);
		Vector3 tempV3 = intersectCrater1.transform.Find("streetCraterItem1").transform.localPosition;
		// x becomes an integer from 9 to 39.
		tempV3.x = UnityEngine.Random.Range(9, 40);
		intersectCrater1.transform.Find("streetCraterItem1").transform.localPosition = tempV3;
		// Coin flip picks the z side: 60 to 75 in one branch, the negative bounds in the other.
		if (Mathf.Round(UnityEngine.Random.Range(1, 3)) == 1)
		{
			Vector3 tempVector = intersectCrater1.transform.Find("streetCraterItem1").transform.localPosition;
			tempVector.z = UnityEngine.Random.Range(60, 76);
			intersectCrater1.transform.Find("streetCraterItem1").transform.localPosition = tempVector;
		}
		else
		{
			Vector3 tempVector = intersectCrater1.transform.Find("streetCraterItem1").transform.localPosition;
			tempVector.z = UnityEngine.Random.Range(-60, -76);
			intersectCrater1.transform.Find("streetCraterItem1").transform.localPosition = tempVector;
		}
		// Destroying the templates must come last, after both side streets and the crater item
		// have been copied from them.
		UnityEngine.Object.Destroy(streetItemAmmo);
		UnityEngine.Object.Destroy(streetItemBandage);
		UnityEngine.Object.Destroy(streetItemEnergy);
		UnityEngine.Object.Destroy(streetItemMedKit);
		UnityEngine.Object.Destroy(streetItemAdrenaline);
	}

	/// <summary>
	/// Lines one side of streetP with random buildings until the row passes right1, fits the
	/// street's length to that row, adds corner copies on side streets, mirrors the row onto the
	/// other side from right2, removes some street pieces, and places eight cars and up to four
	/// pickups. streetBarrageIndex is 0 for the main street and otherwise the barrage spot, which
	/// sets how the first building and the corners join the neighbouring streets; streetIndexID
	/// only enters the pickup seeds.
	/// </summary>
	public virtual void PlaceBuildingsPerStreet(GameObject streetP, int streetBarrageIndex, int streetIndexID)
	{
		GameObject tempPrefabB1 = null;
		GameObject tempPrefabB = null;
		Array buildingPrefabList = new Array();
		Array buildingList = new Array();
		Array buildingList2 = new Array();
		Array buildingList22 = new Array();
		Array buildingListUID = new Array();
		// Stays 1 unless a building overruns right1, in which case it becomes that building's
		// index; the mirror loops use it as their last index.
		int totalBuildings = 1;
		int buildingID = 0;
		string build = string.Empty;
		// At most 20 buildings. Each iteration places one building and then either continues or
		// ends the row with break.
		for (int c = 0; c < 20; c++)
		{
			// 1 to 40, split into four prefab families of ten each; 27, for example, loads
			// talls2/tallapp7p.
			randomInt = (int)Mathf.Round(UnityEngine.Random.Range(1, 41));
			buildingListUID[c] = randomInt + (c / 100);
			if (randomInt > 0 && randomInt <= 10)
			{
				if (Debug)
				{
					MonoBehaviour.print("Add Building Industrial");
				}
				tempPrefabB = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/buildings/industrials/ind" + randomInt + "p", typeof(GameObject)));
				buildingPrefabList.Add(tempPrefabB);
			}
			else if (randomInt > 10 && randomInt <= 20)
			{
				if (Debug)
				{
					MonoBehaviour.print("Add Building Tall");
				}
				tempPrefabB = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/buildings/talls1/tall" + (randomInt - 10) + "p", typeof(GameObject)));
				buildingPrefabList.Add(tempPrefabB);
			}
			else if (randomInt > 20 && randomInt <= 30)
			{
				if (Debug)
				{
					MonoBehaviour.print("Add Building TallApp");
				}
				tempPrefabB = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/buildings/talls2/tallapp" + (randomInt - 20) + "p", typeof(GameObject)));
				buildingPrefabList.Add(tempPrefabB);
			}
			else if (randomInt > 30 && randomInt <= 40)
			{
				if (Debug)
				{
					MonoBehaviour.print("Add Building Shop");
				}
				tempPrefabB = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/buildings/shops/shop" + (randomInt - 30) + "p", typeof(GameObject)));
				buildingPrefabList.Add(tempPrefabB);
			}
			// Each building faces the street's direction turned 180 degrees.
			tempPrefabB.transform.eulerAngles = streetP.transform.eulerAngles;
			tempPrefabB.transform.Rotate(0f, 180f, 0f);
			currentBuilding = (GameObject)buildingPrefabList[c];
			// The first building goes on left1 for the main street and for the side street that
			// starts fresh. On a side street that meets another, it is replaced by a copy of a
			// building from another street, placed at the right point of a building already laid,
			// so the rows join.
			if (c == 0)
			{
				if (streetP.name == "Street")
				{
					this.slfbuilding = currentBuilding;
				}
				else if (streetP.name == "StreetA")
				{
					this.alfbuilding = currentBuilding;
				}
				else
				{
					this.blfbuilding = currentBuilding;
				}
				if (streetBarrageIndex == 0)
				{
					currentBuilding.transform.position = streetP.transform.Find("left1").position;
				}
				else 
				{
					if (streetBarrageIndex == 1)
					{
						if (streetP.name == "StreetA")
						{
							currentBuilding.transform.position = streetP.transform.Find("left1").position;
						}
						if (streetP.name == "StreetB")
						{
							// The copy replaces entry 0, so the later steps that copy entry 0 use
							// it.
							UnityEngine.Object.Destroy(currentBuilding);
							buildingPrefabList[0] = UnityEngine.Object.Instantiate(this.allbuilding);
							currentBuilding = (GameObject)buildingPrefabList[0];
							// lastBuildingR is still StreetA's last mirrored building here,
							// because StreetA is built just before StreetB.
							currentBuilding.transform.position = this.lastBuildingR.transform.Find("right").position;
							currentBuilding.transform.eulerAngles = streetP.transform.eulerAngles;
							currentBuilding.transform.Rotate(0f, 180f, 0f);
						}
					}
					if (streetBarrageIndex == 2)
					{
						if (streetP.name == "StreetA")
						{
							UnityEngine.Object.Destroy(currentBuilding);
							buildingPrefabList[0] = UnityEngine.Object.Instantiate(this.sllbuilding);
							currentBuilding = (GameObject)buildingPrefabList[0];
							// sllbuilding holds the main street's newest building, the one that
							// ended its row.
							currentBuilding.transform.position = this.sllbuilding.transform.Find("right").position;
							currentBuilding.transform.eulerAngles = streetP.transform.eulerAngles;
							currentBuilding.transform.Rotate(0f, 180f, 0f);
						}
						if (streetP.name == "StreetB")
						{
							currentBuilding.transform.position = streetP.transform.Find("left1").position;
						}
					}
					if (streetBarrageIndex == 3)
					{
						if (streetP.name == "StreetA")
						{
							UnityEngine.Object.Destroy(currentBuilding);
							buildingPrefabList[0] = UnityEngine.Object.Instantiate(this.sllbuilding);
							currentBuilding = (GameObject)buildingPrefabList[0];
							currentBuilding.transform.position = this.sllbuilding.transform.Find("right").position;
							currentBuilding.transform.eulerAngles = streetP.transform.eulerAngles;
							currentBuilding.transform.Rotate(0f, 180f, 0f);
						}
						if (streetP.name == "StreetB")
						{
							UnityEngine.Object.Destroy(currentBuilding);
							buildingPrefabList[0] = UnityEngine.Object.Instantiate(this.allbuilding);
							currentBuilding = (GameObject)buildingPrefabList[0];
							currentBuilding.transform.position = this.lastBuildingR.transform.Find("right").position;
							currentBuilding.transform.eulerAngles = streetP.transform.eulerAngles;
							currentBuilding.transform.Rotate(0f, 180f, 0f);
						}
					}
				}
			}
			else
			{
				// Later buildings are chained end to end: each origin goes on the previous
				// building's right point, and the street's newest-building field tracks the latest
				// one.
				if (streetP.name == "Street")
				{
					this.sllbuilding = (GameObject)buildingPrefabList[c];
				}
				else if (streetP.name == "StreetA")
				{
					this.allbuilding = (GameObject)buildingPrefabList[c];
				}
				else
				{
					this.bllbuilding = (GameObject)buildingPrefabList[c];
				}
				lastBuilding = (GameObject)buildingPrefabList[c - 1];
				currentBuilding.transform.position = lastBuilding.transform.Find("right").position;
			}
			// Example: a building 30 long placed 25 from right1 gives 30 > 25, so it overruns, the
			// row ends with it and the code below runs once. A building 20 long in the same place
			// fits, and the loop continues.
			dist1 = Vector3.Distance(currentBuilding.transform.position, currentBuilding.transform.Find("right").position);
			dist2 = Vector3.Distance(currentBuilding.transform.position, streetP.transform.Find("right1").position);
			if (dist1 <= dist2)
			{
				continue;
			}
			if (Debug)
			{
				MonoBehaviour.print("Yes, dist1 is > dist2");
			}
			// Only side streets reach these branches. Each adds copies of buildings recorded from
			// the other streets near the corner, turned and in some cases mirrored.
			if (streetBarrageIndex == 1)
			{
				if (streetP.name == "StreetB")
				{
					UnityEngine.Object.Destroy((UnityEngine.Object)buildingPrefabList[c]);
					buildingPrefabList[c] = UnityEngine.Object.Instantiate(this.slfbuilding);
					currentBuilding = (GameObject)buildingPrefabList[c];
					currentBuilding.transform.position = lastBuilding.transform.Find("right").position;
					currentBuilding.transform.Rotate(0f, 90f, 0f);
					GameObject sr3 = (GameObject)UnityEngine.Object.Instantiate(this.sllbuilding);
					sr3.transform.position = this.sllbuilding.transform.Find("right").position;
					sr3.transform.eulerAngles = streetP.transform.eulerAngles;
					sr3.transform.Rotate(0f, 0f, 0f);
					GameObject sr6 = (GameObject)UnityEngine.Object.Instantiate(this.alfbuilding);
					sr6.transform.eulerAngles = streetP.transform.eulerAngles;
					Vector3 tempVector3 = sr6.transform.localScale;
					// Negating localScale.z mirrors the copy front to back.
					tempVector3.z = -sr6.transform.localScale.z;
					sr6.transform.localScale = tempVector3;
				}
			}
			else if (streetBarrageIndex == 2)
			{
				if (streetP.name == "StreetA")
				{
					GameObject sr7 = (GameObject)UnityEngine.Object.Instantiate(this.allbuilding);
					sr7.transform.position = streetP.transform.Find("left2").position;
					sr7.transform.eulerAngles = streetP.transform.eulerAngles;
					sr7.transform.Rotate(0f, -90f, 0f);
					Vector3 tempVector4 = sr7.transform.localPosition;
					// After the -90 turn the copy is shifted 2 units along local z; the barrage-3
					// StreetB case shifts x instead.
					tempVector4.z = sr7.transform.localPosition.z - 2f;
					sr7.transform.localPosition = tempVector4;
				}
				if (streetP.name == "StreetB")
				{
					UnityEngine.Object.Destroy((UnityEngine.Object)buildingPrefabList[c]);
					buildingPrefabList[c] = UnityEngine.Object.Instantiate(this.slfbuilding);
					currentBuilding = (GameObject)buildingPrefabList[c];
					currentBuilding.transform.position = lastBuilding.transform.Find("right").position;
					currentBuilding.transform.Rotate(0f, 90f, 0f);
					GameObject sr10 = (GameObject)UnityEngine.Object.Instantiate(this.blfbuilding);
					sr10.transform.eulerAngles = streetP.transform.eulerAngles;
					Vector3 tempVector5 = sr10.transform.localScale;
					tempVector5.z = -sr10.transform.localScale.z;
					sr10.transform.localScale = tempVector5;
					sr10.transform.Rotate(0f, 90f, 0f);
				}
			}
			else if (streetBarrageIndex == 3)
			{
				if (streetP.name == "StreetB")
				{
					GameObject sr13 = (GameObject)UnityEngine.Object.Instantiate(this.bllbuilding);
					sr13.transform.position = streetP.transform.Find("left2").position;
					sr13.transform.eulerAngles = streetP.transform.eulerAngles;
					sr13.transform.Rotate(0f, -90f, 0f);
					Vector3 tempVector6 = sr13.transform.localPosition;
					tempVector6.x = sr13.transform.localPosition.x - 2f;
					sr13.transform.localPosition = tempVector6;
					GameObject sl29 = (GameObject)UnityEngine.Object.Instantiate(this.slfbuilding);
					// streetRight2Pos was stored while the main street was built.
					sl29.transform.position = streetRight2Pos;
					Vector3 tempVector7 = sl29.transform.localScale;
					tempVector7.z = -sl29.transform.localScale.z;
					sl29.transform.localScale = tempVector7;
					sl29.transform.Rotate(0f, 90f, 0f);
				}
			}
			// Fits the street to the row: the new x scale is (left1-to-row-end distance - 4.5)
			// divided by the current left-to-right length, times the old scale. With a
			// left-to-right length of 100, scale 1 and the row ending 80.5 from left1, the x scale
			// becomes 0.76. Child points such as right, right2 and carPos move with the scale, so
			// later steps read them after this.
			streetLefttoRight = Vector3.Distance(streetP.transform.Find("left").position, streetP.transform.Find("right").position);
			streetLeft1toCBuildingRight = Vector3.Distance(streetP.transform.Find("left1").position, currentBuilding.transform.Find("right").position);
			Vector3 tempVector8 = streetP.transform.localScale;
			tempVector8.x = ((streetLeft1toCBuildingRight - 4.5f) / streetLefttoRight) * streetP.transform.localScale.x;
			streetP.transform.localScale = tempVector8;
			// Marks the last building, so the mirror loops copy entries 0 through c.
			totalBuildings = c;
			// Corner copies. On StreetA a turned copy of allbuilding goes at that building's right
			// point; on StreetB a turned copy of the last building goes at its right point. On
			// both, a mirrored copy of entry 0 goes at right2. The three barrage cases are
			// identical.
			if (streetBarrageIndex == 1)
			{
				if (streetP.name == "StreetA")
				{
					GameObject sr27 = (GameObject)UnityEngine.Object.Instantiate(this.allbuilding);
					sr27.transform.position = this.allbuilding.transform.Find("right").position;
					sr27.transform.Rotate(0f, -90f, 0f);
					GameObject sr30 = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)buildingPrefabList[0]);
					sr30.transform.position = streetP.transform.Find("right2").position;
					sr30.transform.Rotate(0f, 90f, 0f);
					Vector3 tempVector9 = sr30.transform.localScale;
					tempVector9.z = -sr30.transform.localScale.z;
					sr30.transform.localScale = tempVector9;
				}
				if (streetP.name == "StreetB")
				{
					currentBuilding = (GameObject)buildingPrefabList[c];
					GameObject sr33 = (GameObject)UnityEngine.Object.Instantiate(this.currentBuilding);
					sr33.transform.position = currentBuilding.transform.Find("right").position;
					sr33.transform.Rotate(0f, -90f, 0f);
					GameObject sr4 = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)buildingPrefabList[0]);
					sr4.transform.position = streetP.transform.Find("right2").position;
					sr4.transform.Rotate(0f, 90f, 0f);
					Vector3 tempVector10 = sr4.transform.localScale;
					tempVector10.z = -sr4.transform.localScale.z;
					sr4.transform.localScale = tempVector10;
				}
			}
			else if (streetBarrageIndex == 2)
			{
				if (streetP.name == "StreetA")
				{
					GameObject sr16 = (GameObject)UnityEngine.Object.Instantiate(this.allbuilding);
					sr16.transform.position = this.allbuilding.transform.Find("right").position;
					sr16.transform.Rotate(0f, -90f, 0f);
					GameObject sr19 = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)buildingPrefabList[0]);
					sr19.transform.position = streetP.transform.Find("right2").position;
					sr19.transform.Rotate(0f, 90f, 0f);
					Vector3 tempVector11 = sr19.transform.localScale;
					tempVector11.z = -sr19.transform.localScale.z;
					sr19.transform.localScale = tempVector11;
				}
				if (streetP.name == "StreetB")
				{
					currentBuilding = (GameObject)buildingPrefabList[c];
					GameObject sr36 = (GameObject)UnityEngine.Object.Instantiate(this.currentBuilding);
					sr36.transform.position = currentBuilding.transform.Find("right").position;
					sr36.transform.Rotate(0f, -90f, 0f);
					GameObject sr37 = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)buildingPrefabList[0]);
					sr37.transform.position = streetP.transform.Find("right2").position;
					sr37.transform.Rotate(0f, 90f, 0f);
					Vector3 tempVector12 = sr37.transform.localScale;
					tempVector12.z = -sr37.transform.localScale.z;
					sr37.transform.localScale = tempVector12;
				}
			}
			else if (streetBarrageIndex == 3)
			{
				if (streetP.name == "StreetA")
				{
					GameObject sr22 = (GameObject)UnityEngine.Object.Instantiate(this.allbuilding);
					sr22.transform.position = this.allbuilding.transform.Find("right").position;
					sr22.transform.Rotate(0f, -90f, 0f);
					GameObject sr23 = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)buildingPrefabList[0]);
					sr23.transform.position = streetP.transform.Find("right2").position;
					sr23.transform.Rotate(0f, 90f, 0f);
					Vector3 tempVector13 = sr23.transform.localScale;
					tempVector13.z = -sr23.transform.localScale.z;
					sr23.transform.localScale = tempVector13;
				}
				if (streetP.name == "StreetB")
				{
					currentBuilding = (GameObject)buildingPrefabList[c];
					GameObject sr24 = (GameObject)UnityEngine.Object.Instantiate(this.currentBuilding);
					sr24.transform.position = currentBuilding.transform.Find("right").position;
					sr24.transform.Rotate(0f, -90f, 0f);
					GameObject sr25 = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)buildingPrefabList[0]);
					sr25.transform.position = streetP.transform.Find("right2").position;
					sr25.transform.Rotate(0f, 90f, 0f);
					Vector3 tempVector14 = sr25.transform.localScale;
					tempVector14.z = -sr25.transform.localScale.z;
					sr25.transform.localScale = tempVector14;
				}
			}
			// Saved for the barrage-3 StreetB pass, which reads it on a later call.
			if (streetP.name == "Street")
			{
				streetRight2Pos = streetP.transform.Find("right2").position;
			}
			break;
		}
		// The opposite row is made of copies of the same buildings turned a further 180 degrees.
		// The first copy is laid at right2 and each following copy at the previous copy's right
		// point.
		for (int cc = 0; cc <= totalBuildings; cc++)
		{
			tempPrefabB = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)buildingPrefabList[cc]);
			tempPrefabB.transform.Rotate(0f, 180f, 0f);
			buildingList.Add(tempPrefabB);
		}
		for (int xy = 0; xy <= totalBuildings; xy++)
		{
			if (xy == 0)
			{
				tempPrefabB1 = (GameObject)buildingList[xy];
				tempPrefabB1.transform.position = streetP.transform.Find("right2").position;
			}
			else
			{
				tempPrefabB1 = (GameObject)buildingList[xy];
				tempPrefabB = (GameObject)buildingList[xy - 1];
				tempPrefabB1.transform.position = tempPrefabB.transform.Find("right").position;
			}
		}
		// In barrage cases 1 and 3, StreetB's first building is placed from this building.
		this.lastBuildingR = (GameObject)buildingList[totalBuildings];
		// Every call reseeds with the same levelIndex * 2, so all three streets draw the same 22
		// values and lose the same numbered pieces. A draw of 1 removes the piece. The street must
		// have children street1 to 12, streetP1 to 12 and streetN1 to 10, because a missing one
		// makes Find return null and the gameObject access throw.
		UnityEngine.Random.seed = levelIndex * 2;
		int randomStreet = 0;
		for (int sx = 1; sx <= 12; sx++)
		{
			randomStreet = (int)Mathf.Round(UnityEngine.Random.Range(1, 3));
			if (randomStreet == 1)
			{
				UnityEngine.Object.Destroy(streetP.transform.Find("street" + sx).gameObject);
				UnityEngine.Object.Destroy(streetP.transform.Find("streetP" + sx).gameObject);
			}
		}
		for (int sx = 1; sx <= 10; sx++)
		{
			randomStreet = (int)Mathf.Round(UnityEngine.Random.Range(1, 3));
			if (randomStreet == 1)
			{
				UnityEngine.Object.Destroy(streetP.transform.Find("streetN" + sx).gameObject);
			}
		}
		GameObject zombieCar = null;
		Vector3 zombieCarPos = new Vector3(0f, 0f, 0f);
		Vector3 zombieCarRot = new Vector3(0f, 0f, 0f);
		int randomRot = 0;
		// Eight cars, one for each of carPos1 to carPos8. The model number, 1 to 6 from Range(1,
		// 7), also selects the branch below.
		for (int c = 1; c < 9; c++)
		{
			randomStreet = (int)Mathf.Round(UnityEngine.Random.Range(1, 7));
			zombieCar = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/cars/carP" + randomStreet, typeof(GameObject)));
			// The car is parented to the carPos point but gets, as its local position, that
			// point's own local position within the street plus an offset.
			zombieCarPos = streetP.transform.Find("carPos" + c).transform.localPosition;
			zombieCarRot = streetP.transform.Find("carPos" + c).transform.eulerAngles;
			zombieCar.transform.parent = streetP.transform.Find("carPos" + c).transform;
			randomRot = UnityEngine.Random.Range(0, 360);
			// Each model gets its own offset range along the street and its own fixed height.
			// Models 1 and 3 shift up to 29 units either way, model 2 up to 24, model 4 up to 4,
			// model 5 up to 9 and model 6 up to 34.
			if (randomStreet == 1)
			{
				// Range(0, 2) gives 0 or 1, so the offset is positive on 1 and negative on 0.
				// rotation.y is the quaternion's y component: for the yaws used here (0, 90 and
				// -90) the offset goes on z for yaw-0 streets and on x otherwise.
				if (Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1)
				{
					if (streetP.transform.rotation.y != 0)
					{
						if (streetP.transform.rotation.y != 180)
						{
							zombieCarPos.x = UnityEngine.Random.Range(0, 30);
						}
						else
						{
							zombieCarPos.z = UnityEngine.Random.Range(0, 30);
						}
					}
					else
					{
						zombieCarPos.z = UnityEngine.Random.Range(0, 30);
					}
				}
				else
				{
					if (streetP.transform.rotation.y != 0)
					{
						if (streetP.transform.rotation.y != 180)
						{
							zombieCarPos.x = 0 - UnityEngine.Random.Range(0, 30);
						}
						else
						{
							zombieCarPos.z = 0 - UnityEngine.Random.Range(0, 30);
						}
					}
					else
					{
						zombieCarPos.z = 0 - UnityEngine.Random.Range(0, 30);
					}
				}
				zombieCarPos.y = 3.94f;
			}
			else if (randomStreet == 2)
			{
				if (Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1)
				{
					if (streetP.transform.rotation.y != 0)
					{
						if (streetP.transform.rotation.y != 180)
						{
							zombieCarPos.x = UnityEngine.Random.Range(0, 25);
						}
						else
						{
							zombieCarPos.z = UnityEngine.Random.Range(0, 25);
						}
					}
					else
					{
						zombieCarPos.z = UnityEngine.Random.Range(0, 25);
					}
				}
				else
				{
					if (streetP.transform.rotation.y != 0)
					{
						if (streetP.transform.rotation.y != 180)
						{
							zombieCarPos.x = 0 - UnityEngine.Random.Range(0, 25);
						}
						else
						{
							zombieCarPos.z = 0 - UnityEngine.Random.Range(0, 25);
						}
					}
					else
					{
						zombieCarPos.z = 0 - UnityEngine.Random.Range(0, 25);
					}
				}
				zombieCarPos.y = 7.2f;
			}
			else if (randomStreet == 3)
			{
				if (Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1)
				{
					if (streetP.transform.rotation.y != 0)
					{
						if (streetP.transform.rotation.y != 180)
						{
							zombieCarPos.x = UnityEngine.Random.Range(0, 30);
						}
						else
						{
							zombieCarPos.z = UnityEngine.Random.Range(0, 30);
						}
					}
					else
					{
						zombieCarPos.z = UnityEngine.Random.Range(0, 30);
					}
				}
				else
				{
					if (streetP.transform.rotation.y != 0)
					{
						if (streetP.transform.rotation.y != 180)
						{
							zombieCarPos.x = 0 - UnityEngine.Random.Range(0, 30);
						}
						else
						{
							zombieCarPos.z = 0 - UnityEngine.Random.Range(0, 30);
						}
					}
					else
					{
						zombieCarPos.z = 0 - UnityEngine.Random.Range(0, 30);
					}
				}
				zombieCarPos.y = 4.51f;
			}
			else if (randomStreet == 4)
			{
				if (Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1)
				{
					if (streetP.transform.rotation.y != 0)
					{
						if (streetP.transform.rotation.y != 180)
						{
							zombieCarPos.x = UnityEngine.Random.Range(0, 5);
						}
						else
						{
							zombieCarPos.z = UnityEngine.Random.Range(0, 5);
						}
					}
					else
					{
						zombieCarPos.z = UnityEngine.Random.Range(0, 5);
					}
				}
				else
				{
					if (streetP.transform.rotation.y != 0)
					{
						if (streetP.transform.rotation.y != 180)
						{
							zombieCarPos.x = 0 - UnityEngine.Random.Range(0, 5);
						}
						else
						{
							zombieCarPos.z = 0 - UnityEngine.Random.Range(0, 5);
						}
					}
					else
					{
						zombieCarPos.z = 0 - UnityEngine.Random.Range(0, 5);
					}
				}
				zombieCarPos.y = 10.02f;
			}
			else if (randomStreet == 5)
			{
				if (Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1)
				{
					if (streetP.transform.rotation.y != 0)
					{
						if (streetP.transform.rotation.y != 180)
						{
							zombieCarPos.x = UnityEngine.Random.Range(0, 10);
						}
						else
						{
							zombieCarPos.z = UnityEngine.Random.Range(0, 10);
						}
					}
					else
					{
						zombieCarPos.z = UnityEngine.Random.Range(0, 10);
					}
				}
				else
				{
					if (streetP.transform.rotation.y != 0)
					{
						if (streetP.transform.rotation.y != 180)
						{
							zombieCarPos.x = 0 - UnityEngine.Random.Range(0, 10);
						}
						else
						{
							zombieCarPos.z = 0 - UnityEngine.Random.Range(0, 10);
						}
					}
					else
					{
						zombieCarPos.z = 0 - UnityEngine.Random.Range(0, 10);
					}
				}
				zombieCarPos.y = 10.11f;
			}
			else
			{
				if (Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1)
				{
					if (streetP.transform.rotation.y != 0)
					{
						if (streetP.transform.rotation.y != 180)
						{
							zombieCarPos.x = UnityEngine.Random.Range(0, 35);
						}
						else
						{
							zombieCarPos.z = UnityEngine.Random.Range(0, 35);
						}
					}
					else
					{
						zombieCarPos.z = UnityEngine.Random.Range(0, 35);
					}
				}
				else
				{
					if (streetP.transform.rotation.y != 0)
					{
						if (streetP.transform.rotation.y != 180)
						{
							zombieCarPos.x = 0 - UnityEngine.Random.Range(0, 35);
						}
						else
						{
							zombieCarPos.z = 0 - UnityEngine.Random.Range(0, 35);
						}
					}
					else
					{
						zombieCarPos.z = 0 - UnityEngine.Random.Range(0, 35);
					}
				}
				zombieCarPos.y = 4.75f;
			}
			// The world Euler angles are set directly, so the carPos rotation does not add to
			// them; the yaw is 0 to 359.
			zombieCar.transform.localPosition = zombieCarPos;
			zombieCar.transform.eulerAngles = new Vector3(270f, randomRot, 0f);
		}
		GameObject triggerItem = null;
		UnityEngine.Random.seed = levelIndex + (streetIndexID * 2);
		int randItem = (int)Mathf.Round(UnityEngine.Random.Range(1, 3));
		// Four pickup slots, triggerItem1 to triggerItem4. Each step reseeds from levelIndex,
		// streetIndexID and c, so a slot's contents do not depend on earlier draws. A first draw
		// of 1 fills the slot; then 1 gives ammo, and otherwise a draw of 1 to 4 picks adrenaline,
		// energy, med kit or bandage.
		for (int c = 1; c < 5; c++)
		{
			UnityEngine.Random.seed = levelIndex + streetIndexID + (c * 2);
			randItem = (int)Mathf.Round(UnityEngine.Random.Range(1, 3));
			if (randItem == 1)
			{
				// For c = 2 this seed equals the fill-check seed (c * 2 = c + 2), so this first
				// draw is 1 again and a filled slot 2 gets ammo.
				UnityEngine.Random.seed = levelIndex + streetIndexID + c + 2;
				randItem = (int)Mathf.Round(UnityEngine.Random.Range(1, 3));
				if (randItem == 1)
				{
					triggerItem = (GameObject)UnityEngine.Object.Instantiate(streetItemAmmo, Vector3.zero, Quaternion.identity);
				}
				else
				{
					UnityEngine.Random.seed = levelIndex + streetIndexID + c + 4;
					randItem = (int)Mathf.Round(UnityEngine.Random.Range(1, 5));
					if (randItem == 1)
					{
						triggerItem = (GameObject)UnityEngine.Object.Instantiate(streetItemAdrenaline, Vector3.zero, Quaternion.identity);
					}
					else if (randItem == 2)
					{
						triggerItem = (GameObject)UnityEngine.Object.Instantiate(streetItemEnergy, Vector3.zero, Quaternion.identity);
					}
					else if (randItem == 3)
					{
						triggerItem = (GameObject)UnityEngine.Object.Instantiate(streetItemMedKit, Vector3.zero, Quaternion.identity);
					}
					else
					{
						triggerItem = (GameObject)UnityEngine.Object.Instantiate(streetItemBandage, Vector3.zero, Quaternion.identity);
					}
				}
				// The item sits at its slot's origin, and the slot itself is moved up to 4.5
				// either way along local z.
				triggerItem.transform.parent = streetP.transform.Find("triggerItem" + c).transform;
				triggerItem.transform.localPosition = Vector3.zero;
				Vector3 tempVector = streetP.transform.Find("triggerItem" + c).transform.localPosition;
				tempVector.z = UnityEngine.Random.Range(-4.5f, 4.5f);
				streetP.transform.Find("triggerItem" + c).transform.localPosition = tempVector;
				triggerItem.transform.eulerAngles = new Vector3(0f, UnityEngine.Random.Range(0, 360), 0f);
			}
		}
	}

	/// <summary>
	/// This class only reads levelIndex after Awake, so the value saved is the one that was loaded,
	/// or the default 1.
	/// </summary>
	public virtual void OnApplicationQuit()
	{
		SaveStreetBuilderState();
	}

	/// <summary>
	/// Above 46 it switches to scene 5; Awake carries on after this call either way.
	/// </summary>
	public virtual void LoadStreetBuilderState()
	{
		levelIndex = PlayerPrefs.GetInt("Level Index");
		if (levelIndex > 46)
		{
			Application.LoadLevel(5);
		}
	}

	public virtual void SaveStreetBuilderState()
	{
		PlayerPrefs.SetInt("Level Index", levelIndex);
	}

	public virtual void Main()
	{
	}

	/// <summary>
	/// Sets the same starting values as the field initializers.
	/// </summary>
	public StreetBuilder()
	{
		levelIndex = 1;
		randomInt = 1;
		streetRight2Pos = new Vector3(0f, 0f, 0f);
	}
}
