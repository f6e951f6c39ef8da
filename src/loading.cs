/*
 * Destroys any background-music objects named bgm or bgmMainMenu, then loads scene index 3. Start
 * runs as a coroutine and yields one zero-second wait before the cleanup.
 */
using UnityEngine;
using System.Collections;
using System;
//Probably not forgetting Arrays? =)
using System.Collections.Generic; //Dictionaries

using Object=UnityEngine.Object; //Avoids conflicts between different versions


public class loading : MonoBehaviour {
    
	 public IEnumerator Start () {
	 
		yield return new WaitForSeconds(0);
	 	if (GameObject.Find ("bgm")) {	
			Destroy(GameObject.Find ("bgm"));
		}
	 	if (GameObject.Find ("bgmMainMenu")) {	
			Destroy(GameObject.Find ("bgmMainMenu"));
		}
	 	
	 	// Loads the scene by build index, not by name.
	 	Application.LoadLevel(3);
      }
      
    public void Main (){
    }

}
