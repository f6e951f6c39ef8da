using UnityEngine;
using System;
//Probably not forgetting Arrays? =)
using System.Collections.Generic; //Dictionaries

using Object=UnityEngine.Object; //Avoids conflicts between different versions


public class menuLayoutSelectCharacterBob : MonoBehaviour {
	private GUITexture myGuiTexture;

	public void Awake (){
	}
	
	// Use this for initialization
	public void Start (){
		
		myGuiTexture = this.gameObject.GetComponent(typeof(GUITexture)) as GUITexture;
		Rect inset = myGuiTexture.guiTexture.pixelInset;
		// Height uses width too, keeping it square: 480 wide gives 192 by 192 at x 264.
		inset.width = Screen.width * .4f;
		inset.height = Screen.width * .4f;
		inset.x = Screen.width * .55f;
		inset.y = Screen.height * .15f;
		myGuiTexture.guiTexture.pixelInset = inset;
		
	}
	
	public void Main (){
	}

}
