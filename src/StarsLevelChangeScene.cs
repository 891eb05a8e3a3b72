/*
 * Star level button: Awake finds the objects tagged SceneStation and Sounds, and GoToPlay starts
 * the level named by this object, unless its child label reads XXX, which plays the error sound
 * instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsLevelChangeScene : MonoBehaviour {

	public SceneStation station;
	public SoundOnScene sounds;

	//---------------------------------------
	// Get Interactable Object
	//---------------------------------------
	void Awake(){
		station = GameObject.FindGameObjectWithTag ("SceneStation").GetComponent<SceneStation>();
		sounds = GameObject.FindGameObjectWithTag ("Sounds").GetComponent<SoundOnScene> ();
	}
	//---------------------------------------
	// Add Data
	//---------------------------------------
	public void GoToPlay(){
		if (this.GetComponentInChildren<Text> ().text != "XXX") {
			station.SetStar (this.name);
		} else {
			sounds.Play ("Error");
		}
	}
}
