/*
 * Plays the main-menu music unless it is muted, keeps it alive across scene loads, and after 8.7
 * seconds forces landscape orientation and loads scene index 1.
 */
using UnityEngine;
using System.Collections;
using System;
//Probably not forgetting Arrays? =)
using System.Collections.Generic; //Dictionaries

using Object=UnityEngine.Object; //Avoids conflicts between different versions


public class logoScreen : MonoBehaviour {

	
	private GameObject bgm;
	
	 public IEnumerator Start (){
	 	if((PlayerPrefs.GetInt("muteMusic")) == null){	PlayerPrefs.SetInt("muteMusic", 0);}
	 	// The music object is created only when the muteMusic preference is 0. It is renamed
	 	// bgmMainMenu so that another scene can find it and destroy it by name.
	 	if (PlayerPrefs.GetInt("muteMusic") == 0) {	
	  	  bgm = Instantiate(Resources.Load("prefabs/sounds/bgm/mainTheme",typeof(GameObject))) as GameObject;
		  bgm.name = "bgmMainMenu";		 
		  yield return new WaitForSeconds (0);
		  // Keeps the music playing through the level load that WaitAndFadeIn starts.
		  DontDestroyOnLoad(bgm.gameObject);
		}
      StartCoroutine(WaitAndFadeIn(8.7f));
      
      }

     public IEnumerator WaitAndFadeIn(float secs) {
     	Screen.orientation = ScreenOrientation.Landscape;
        yield return new WaitForSeconds(secs);
        Application.LoadLevel(1);
	    }
      
	  public void Main (){

    }
}
