using UnityEngine;
using System;
//Probably not forgetting Arrays? =)
using System.Collections.Generic; //Dictionaries

using Object=UnityEngine.Object; //Avoids conflicts between different versions


public class menuLayoutCheatsInfo : MonoBehaviour {
	private GUIText myGuiTexture;
	 
	public void Awake (){
	}
	
	// Use this for initialization
	public void Start (){
		myGuiTexture = this.gameObject.GetComponent(typeof(GUIText)) as GUIText;
		
	
		// Offsets are negative, so text moves left by 40 percent of width and down by 60 percent
		// of height.
		Vector2 offset = myGuiTexture.guiText.pixelOffset;
		offset.x = (0 - Screen.width) * .4f;
		offset.y = (0 - Screen.height) * .6f;
		myGuiTexture.guiText.pixelOffset = offset;
		
		// Appends to existing text, so each Start adds the notice again.
		myGuiTexture.text += "This game will upload your name, scores,\n";
		myGuiTexture.text += "e-mail (not required) and zip code (not required)\n";
		myGuiTexture.text += "to our high score database. To turn this feature\n";
		myGuiTexture.text += "off and skip registration, select AutoUpload OFF.";
		 
	}
	
	public void Main (){
	}


}
