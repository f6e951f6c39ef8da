using UnityEngine;
using System;
//Probably not forgetting Arrays? =)
using System.Collections.Generic; //Dictionaries

using Object=UnityEngine.Object; //Avoids conflicts between different versions


public class gamePlayMenuButton : MonoBehaviour {
	private GUIQuadObj myGuiObj;
	 
	
	// Use this for initialization
    public void Awake(){
        this.myGuiObj = this.gameObject.GetComponent(typeof(GUIQuadObj)) as GUIQuadObj;
    	
        // Horizontal place follows screen width, e.g. 480 px wide puts it at 33.6; a missing
        // GUIQuadObj throws here.
        this.myGuiObj.mLocation.x = Screen.width * .07f;
        
        // Shrinks the quad to 45 percent on both axes.
        this.myGuiObj.mScale.x = .45f;
        this.myGuiObj.mScale.y = .45f;
    }

    public void Start (){

    }

	public void Main (){

	}


}
