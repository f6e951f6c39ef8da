/*
 * Places and scales a GUIQuadObj once in Awake, taking the location as a fraction of the screen
 * from sizeScale and copying the scale from positionScale.
 */
using UnityEngine;
using System;
//Probably not forgetting Arrays? =)
using System.Collections.Generic; //Dictionaries

using Object=UnityEngine.Object; //Avoids conflicts between different versions



public class menuSetMenuLayoutContinue : MonoBehaviour {
	public Vector2 sizeScale;
	public Vector2 positionScale;
	
	private GUIQuadObj myGuiObj;
	private GUITexture myGuiTexture;
	
	public menuSetMenuLayoutContinue () {
		this.sizeScale = new Vector2(1,1);
		this.positionScale = new Vector2(1,1);
	}
	
	// Use this for initialization
	public void Awake (){
		this.myGuiObj = this.gameObject.GetComponent(typeof(GUIQuadObj)) as GUIQuadObj;
		if(this.myGuiObj != null){
			this.myGuiObj.mScale.x = this.positionScale.x;
			this.myGuiObj.mScale.y = this.positionScale.y;
			this.myGuiObj.mLocation.x = Screen.width * this.sizeScale.x;
			this.myGuiObj.mLocation.y = Screen.height * this.sizeScale.y;
			
			// On 480-pixel-wide screens the quad moves a further 220 in y after the fractional
			// placement. For example, sizeScale.y 0.5 on a 320-high screen gives 160 + 220 = 380.
			if(Screen.width == 480){this.myGuiObj.mLocation.y = this.myGuiObj.mLocation.y + 220;}
		}
		
	}
	
	public void Main (){

	}

}
