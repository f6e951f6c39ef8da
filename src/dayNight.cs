/*
 * Switches between day and night every 5 seconds for as long as the object lives. Each switch
 * changes the camera background, the directional light or the mist, depending on the level values.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class dayNight : MonoBehaviour {
	 public GameObject mistObj;
	 public Light dirLight;
	 public Renderer bloodMat;
	 public Renderer shadowMat;
	 bool isDay = true;
	 /// <summary>
	 /// levelIndexF and levelIndex choose which level tweaks apply. Both start at 1, and a
	 /// levelIndexF of 1 skips the whole camera-and-light block.
	 /// </summary>
	 int levelIndex = 1;
	 float levelIndexF = 1.0f;
	 int levelIndexI = 1;
	 Light flashLight;
	 Camera mainCam;
	
	 public Material bloodMatMulti;
	 public Material bloodMatCulled;
	 bool Debug = true;

	 public IEnumerator Start () {
		// Runs forever; because isDay starts true, the first switch, after 5 s, goes to night.
		while(true){
			yield return new WaitForSeconds(5);
			if(isDay){
				if(Debug)print("NIGHT!!!!");
				isDay = false;
				if(levelIndexF!=1){
					// Colour channels are written as 0-255 values divided by 255 to fit Unity's
					// 0-1 range.
					mainCam.backgroundColor = new Color((40/255.0f), (40/255.0f), (30/255.0f), (255/255.0f));
					if(levelIndexF==4 || levelIndexF==5 || levelIndexF==7 || levelIndexF==8 || levelIndexF==9 || levelIndexF==10) dirLight.intensity = 0.4f;
					if(levelIndexF==11) mistObj.renderer.enabled = true;
					if(levelIndexF==12) dirLight.color = new Color(158/255.0f,197/255.0f,227/255.0f,255/255.0f);
					if(levelIndexF==13) dirLight.color = new Color(0/255.0f,32/255.0f,48/255.0f,255/255.0f);
					if(levelIndexF==14) dirLight.intensity = 1.1f;
					if(levelIndexF==16) dirLight.intensity = 1;
				}
				// These checks on the integer levelIndex run whatever the value of levelIndexF.
				if(levelIndex==24) mistObj.particleEmitter.emit = true;
				if(levelIndex==27) dirLight.intensity = 2.1f;
				if(levelIndex==75) dirLight.intensity = 0.5f;
				if(levelIndex==83) mistObj.particleEmitter.emit = true;
				if(levelIndex==89) dirLight.intensity = 0.4f;
			} else {
				if(Debug)print("DAY!!!!");
				isDay = true;
				if(levelIndexF!=1){
					// Day restores a lighter background, and each listed level gets its daytime
					// light or mist back.
					mainCam.backgroundColor = new Color((111/255.0f), (122/255.0f), (129/255.0f), (255/255.0f));
					if(levelIndexF==4 || levelIndexF==5 || levelIndexF==7 || levelIndexF==8 || levelIndexF==9 || levelIndexF==10) dirLight.intensity = 2;
					if(levelIndexF==11) mistObj.renderer.enabled = false;
					if(levelIndexF==12) dirLight.color =new Color(255/255.0f,246/255.0f,214/255.0f,255/255.0f);
					if(levelIndexF==13) dirLight.color = new Color(255/255.0f,252/255.0f,225/255.0f,255/255.0f);
					if(levelIndexF==14) dirLight.intensity = 2.5f;
					if(levelIndexF==16) dirLight.intensity = 3.5f;
				}
				if(levelIndex==24) mistObj.particleEmitter.emit = false;
				if(levelIndex==27) dirLight.intensity = 2.5f;
				if(levelIndex==75) dirLight.intensity = 2.5f;
				if(levelIndex==83) mistObj.particleEmitter.emit = false;
				if(levelIndex==89) dirLight.intensity = 2;
			}
		}
	}
}
