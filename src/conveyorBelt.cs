using UnityEngine;

public class conveyorBelt : MonoBehaviour {
	public float scrollSpeed = 0.1f; 
	
	public GameObject ct;
	Material mat;
	// Use this for initialization
	 
	void Start () {	

		mat = ct.renderer.material; //material of the conveyor belt
		
		Animation clipAnimaton = (Animation) ct.AddComponent(typeof(Animation)); //add animation
		AnimationClip clip      = new AnimationClip ();
	    clip.name = "test"; //animation clip name
		//1/speed is the speec, 1 is the time it has to retract itself, mainTex is slot index name

		AnimationCurve curve = AnimationCurve.Linear(0,0,1/scrollSpeed,1);
		
		// The empty path targets ct itself; the curve drives the material's main texture y offset.
		clip.SetCurve("",typeof(Material),"_MainTex.offset.y",curve);
		
		clipAnimaton.AddClip(clip,clip.name); //add clip in the clip animation
		
		clipAnimaton.wrapMode = WrapMode.Loop;
		
		clipAnimaton.Play(clip.name); //start looping
	}
}
