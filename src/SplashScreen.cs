/*
 * Waits timeDelay seconds, 2 by default, after Start, then begins loading the Menu scene
 * asynchronously without waiting for it to finish.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour {
	public float timeDelay = 2f;
	//----------------------------
	// On Start
	//----------------------------
	void Start () {
		StartCoroutine(Splash());
	}
	//----------------------------------
	// Delay For Go To Next Scene
	//----------------------------------
	IEnumerator Splash(){
		yield return new WaitForSeconds(timeDelay);
		Application.LoadLevelAsync("Menu");
	}
}
