/*
 * Lays out a GUIQuadObj, a GUITexture, or both on the same object once in Awake, using two Vector2
 * factors that default to (1,1).
 */
using UnityEngine;
using System;
//Probably not forgetting Arrays? =)
using System.Collections.Generic; //Dictionaries

using Object=UnityEngine.Object; //Avoids conflicts between different versions


public class menuSetMenuLayout : MonoBehaviour {
	
	public Vector2 sizeScale;
	public Vector2 positionScale;
	

	private GUIQuadObj myGuiObj;
	private GUITexture myGuiTexture;
	
	public menuSetMenuLayout () {
		this.sizeScale = new Vector2(1,1);
		this.positionScale = new Vector2(1,1);
	}
	
	// Use this for initialization
	public void Awake (){
		this.myGuiObj = this.gameObject.GetComponent(typeof(GUIQuadObj)) as GUIQuadObj;
		if(this.myGuiObj != null){
			// For the quad, sizeScale sets the location as a fraction of the screen, and
			// positionScale is copied unchanged into mScale. For example, sizeScale (0.5,0.5) on a
			// 480x320 screen gives the location (240,160).
			this.myGuiObj.mLocation.x = Screen.width * this.sizeScale.x;
			this.myGuiObj.mLocation.y = Screen.height * this.sizeScale.y;
			
			this.myGuiObj.mScale.x = this.positionScale.x;
			this.myGuiObj.mScale.y = this.positionScale.y;
		}

		this.myGuiTexture = this.gameObject.GetComponent(typeof(GUITexture)) as GUITexture;
		if(this.myGuiTexture != null){
			Rect inset = this.myGuiTexture.guiTexture.pixelInset;
			inset.width = Screen.width * this.sizeScale.x;
			inset.height = Screen.height * this.sizeScale.y;
			// The inset size is proportional to the screen, but x and y take positionScale as raw
			// pixels rather than as a fraction of the screen.
			inset.x = (this.positionScale.x);
			inset.y = (this.positionScale.y);
			this.myGuiTexture.guiTexture.pixelInset = inset;
				
		}

	}
	
	public void Main (){

	}


}
