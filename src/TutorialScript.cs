/*
 * Counts tutorial reads: Awake shows count minus one, so 3 reads as "2 more", and each Countdown
 * while this object is active takes one off and updates the text; at zero the star figure's
 * Tutorial children are destroyed and a closing message is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialScript : MonoBehaviour {
	public StarsStation starstation;
	public Text notic;
	public int count = 3;
	//------------------------------
	// Object that used for reading tutorial & reading count
	//------------------------------
	public void Awake(){
		//--------------------
		//Setting
		//--------------------
		notic.gameObject.SetActive (true);
		notic.transform.parent.gameObject.SetActive(false);
		notic.text = (count - 1).ToString () + " more";
	}
	public void Countdown(){
		if (this.gameObject.activeSelf) {
			count--;
			if (count > 0) {
				notic.text = (count - 1).ToString() + " more";
			}
			if (count == 0) {
				foreach (Transform child in starstation.currentStars.transform.Find("Tutorial")){
					Destroy (child.gameObject);
					notic.text = "The tutorial has been closed";
				}
			}
		}
	}
}
