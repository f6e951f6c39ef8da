using UnityEngine;
using System;
//Probably not forgetting Arrays? =)
using System.Collections.Generic; //Dictionaries

using Object=UnityEngine.Object; //Avoids conflicts between different versions


public class menuLayoutSelectCharacterBackground : MonoBehaviour {
	private GUITexture myGuiTexture;

	public void Awake (){
	}
	
	// Use this for initialization
	public void Start (){
		myGuiTexture = this.gameObject.GetComponent(typeof(GUITexture)) as GUITexture;
		// pixelInset is a struct copy, so it must be assigned back to take effect.
		Rect inset = myGuiTexture.guiTexture.pixelInset;
		// Stretches the texture to cover the whole screen in pixels.
		inset.width = Screen.width;
		inset.height = Screen.height;
		myGuiTexture.guiTexture.pixelInset = inset;
	}
	
	public void Main (){
	}


}
