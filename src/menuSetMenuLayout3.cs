/*
 * Places a GUIQuadObj from factors scaled to the screen in Awake and also repositions a GUIText.
 * Awake sets the text offset only on 480-pixel-wide screens, but OnGUI recomputes it on every GUI
 * event, so the OnGUI formula decides what is shown.
 */
using UnityEngine;
using System;
//Probably not forgetting Arrays? =)
using System.Collections.Generic; //Dictionaries

using Object=UnityEngine.Object; //Avoids conflicts between different versions



public class menuSetMenuLayout3  : MonoBehaviour {
	
	public Vector2 sizeScale;
	public Vector2 positionScale;
	
	private GUIQuadObj myGuiObj;
	private GUIText myGuiText;
	
	public menuSetMenuLayout3 () {
		this.sizeScale = new Vector2(1,1);
		this.positionScale = new Vector2(1,1);
	}
	
	// Use this for initialization
	public void Awake (){
		this.myGuiObj = this.gameObject.GetComponent(typeof(GUIQuadObj)) as GUIQuadObj;
		if(this.myGuiObj != null){
			this.myGuiObj.mLocation.x = Screen.width * this.sizeScale.x;
			this.myGuiObj.mLocation.y = Screen.height * this.sizeScale.y;
			
			this.myGuiObj.mScale.x = this.positionScale.x;
			this.myGuiObj.mScale.y = this.positionScale.y;
		}


		this.myGuiText = this.gameObject.GetComponent(typeof(GUIText)) as GUIText;
		if(this.myGuiText != null){
		if (Screen.width == 480) {
			Vector2 offset = this.myGuiText.guiText.pixelOffset;
			// Awake subtracts positionScale from the negative screen width on both axes. With
			// width 480 and positionScale (10,20), the offset is (-490,-500).
			offset.x = (0-Screen.width)-this.positionScale.x;
			offset.y = (0-Screen.width)-this.positionScale.y;
			this.myGuiText.guiText.pixelOffset = offset;
			}
		}
	}
	
	public void OnGUI (){
			if(this.myGuiText != null){
			Vector2 offset = this.myGuiText.guiText.pixelOffset;
			offset.x = (0-Screen.width)-this.positionScale.x;
			// Unlike Awake, y is multiplied here. With width 480 and positionScale.y 0.5, y
			// becomes -240, while x is still -480 minus positionScale.x.
			offset.y = (0-Screen.width)*this.positionScale.y;
			this.myGuiText.guiText.pixelOffset = offset;
			}
		

	}
	
	public void Main (){

	}


}
