using UnityEngine;

public class SimpleRotate : MonoBehaviour {
	
	public Vector3 speed = new Vector3(20,15,5);
	
	// Update is called once per frame
	void Update () {
		// Angles are set outright from elapsed time, so speed is degrees per second since load.
		transform.localEulerAngles = speed * Time.time;
	}
}
