/*
 * Sets up a GUIQuadObj, a GUIText, or both on the same object once in Awake, using sizeScale and
 * positionScale against the screen size.
 */
using UnityEngine;
using System;
//Probably not forgetting Arrays? =)
using System.Collections.Generic; //Dictionaries

using Object=UnityEngine.Object; //Avoids conflicts between different versions



public class menuSetMenuLayout2 : MonoBehaviour {
	
	public Vector2 sizeScale;
	public Vector2 positionScale;
	
	private GUIQuadObj myGuiObj;
	private GUIText myGuiText;
	
	public menuSetMenuLayout2 () {
		this.sizeScale = new Vector2(1,1);
		this.positionScale = new Vector2(1,1);
	}
	
	// Use this for initialization
	public void Awake (){
		this.myGuiObj = this.gameObject.GetComponent(typeof(GUIQuadObj)) as GUIQuadObj;
		if(this.myGuiObj != null){
			// sizeScale places the quad as a fraction of the screen, while positionScale is copied
			// unchanged into its scale.
			this.myGuiObj.mLocation.x = Screen.width * this.sizeScale.x;
			this.myGuiObj.mLocation.y = Screen.height * this.sizeScale.y;
			
			this.myGuiObj.mScale.x = this.positionScale.x;
			this.myGuiObj.mScale.y = this.positionScale.y;
		}


		this.myGuiText = this.gameObject.GetComponent(typeof(GUIText)) as GUIText;
		if(this.myGuiText != null){
			Vector2 offset = this.myGuiText.guiText.pixelOffset;
			// Here positionScale is a fraction of the screen for the text offset. For example,
			// (0.1,0.2) on a 480x320 screen gives (48,64).
			offset.x = Screen.width * this.positionScale.x;
			offset.y = Screen.height * this.positionScale.y;
			this.myGuiText.guiText.pixelOffset = offset;
		}

	}
	
	public void Main (){

	}


}
