/*
 * Shows a text object while the object named player is inside this trigger and hides it when the
 * player leaves. After a one-second wait, the object moves itself to the carPos1 child of the
 * object named Street.
 */
using UnityEngine;
using System.Collections;
using System;
//Probably not forgetting Arrays? =)
using System.Collections.Generic; //Dictionaries

using Object=UnityEngine.Object; //Avoids conflicts between different versions


public class noGoBackWall : MonoBehaviour {
	
	public GameObject textObject;
	private GameObject street1Ref;
	
	
	public void Awake (){
		// The text is hidden in Awake so that it starts off before any trigger event.
		this.textObject.active = false;
	}

	// Use this for initialization
	public IEnumerator Start (){
		yield return new WaitForSeconds(1);
		this.street1Ref = GameObject.Find("Street");
		this.transform.position = this.street1Ref.transform.Find("carPos1").position;
	}

	public void OnTriggerEnter (Collider other){
			if(other.gameObject.name == "player"){this.textObject.active = true;}
	}
	public void OnTriggerExit (Collider other){
			if(other.gameObject.name == "player"){this.textObject.active = false;}
	}
	
	
	public void Main (){

	}


}
