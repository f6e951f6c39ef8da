using UnityEngine;

public class Rotate : MonoBehaviour {
	
	public Vector3 speed = new Vector3(10,20,30);
	
	// Update is called once per frame
	void Update () {
		// Scaling by deltaTime makes speed degrees per second per axis.
		transform.Rotate(speed * Time.deltaTime);
	}
}
