using UnityEngine;
using System;
//Probably not forgetting Arrays? =)
using System.Collections.Generic; //Dictionaries

using Object=UnityEngine.Object; //Avoids conflicts between different versions

public class gamePlayDPad : MonoBehaviour {
	private GUIQuadObj myGuiObj;		

	public void Awake(){
        // GUIQuadObj is looked up in Awake so it is cached before any Start runs; it stays null if
        // absent.
        this.myGuiObj = this.gameObject.GetComponent(typeof(GUIQuadObj)) as GUIQuadObj;
	}
    
	// Use this for initialization
	public void Start (){
	}

	public void Main (){
	}
}
