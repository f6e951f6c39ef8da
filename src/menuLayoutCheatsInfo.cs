/*
 * Positions a GUIText relative to the screen size and appends a fixed notice about score uploading
 * to its text.
 */
using UnityEngine;
using System;
//Probably not forgetting Arrays? =)
using System.Collections.Generic; //Dictionaries

using Object=UnityEngine.Object; //Avoids conflicts between different versions


public class menuLayoutCheatsInfo : MonoBehaviour {
	private GUIText myGuiText;
	 
	public void Awake (){
	}
	
	// Use this for initialization
	public void Start (){
		myGuiText = this.gameObject.GetComponent(typeof(GUIText)) as GUIText;
		
	
		Vector2 offset = myGuiText.guiText.pixelOffset;
		// Both offsets are negative fractions of the screen size. On a 480x320 screen, x becomes
		// -192 and y becomes -192.
		offset.x = (0 - Screen.width) * .4f;
		offset.y = (0 - Screen.height) * .6f;
		myGuiText.guiText.pixelOffset = offset;
		
		// Because += appends, any text already set on the component stays in front of this notice.
		myGuiText.text += "This game will upload your name, scores,\n";
		myGuiText.text += "e-mail (not required) and zip code (not required)\n";
		myGuiText.text += "to our high score database. To turn this feature\n";
		myGuiText.text += "off and skip registration, select AutoUpload OFF.";
		 
	}
	
	public void Main (){
	}


}
