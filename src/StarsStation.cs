/*
 * Controls the current star figure's display: GetStars finds the StarsScript in the scene, caches
 * its Tutorial child and resizes every child box collider to sizeTouch; the other methods toggle
 * the drawn lines, the tutorial panel and the finish image.
 */
using UnityEngine;

public class StarsStation : MonoBehaviour {
	public StarsScript currentStars;
	[HideInInspector]
	public GameObject starFinishImage;
	private GameObject tuto;
	public TouchScript touch;
	public bool isHide;
	public float sizeTouch;
	//------------------------------------
	// Get All Data of Star
	//------------------------------------
	public void GetStars(){
		// Must run before TutoON or TutoOFF, which use the tutorial object cached here; a figure
		// without a Tutorial child throws.
		currentStars = (StarsScript)FindObjectOfType(typeof(StarsScript));
		tuto = currentStars.transform.Find ("Tutorial").gameObject;
		foreach (Transform node in currentStars.transform){
			if (node.GetComponent<BoxCollider> () != null) {
				node.GetComponent<BoxCollider> ().size = new Vector3 (sizeTouch, sizeTouch, sizeTouch);
			}
		}
	}

	//--------------------------------------
	// Function Show & Hide Number on Stars
	//--------------------------------------
	public void StarsOFF(){
		foreach (GameObject _line in touch._currentLine) {
			_line.SetActive (false);
		}
	}

	public void StarsON(){
		// While isHide is set, lines stay hidden even on StarsON.
		if (!isHide) {
			foreach (GameObject _line in touch._currentLine) {
				_line.SetActive (true);
			}
		}
	}

	//--------------------------------------
	// Function Show & Hide Tutorial Panel
	//--------------------------------------
	public void TutoOFF(){
		tuto.SetActive (false);
	}

	public void TutoON(){
		tuto.SetActive (true);
	}

	//--------------------------------------------
	// Function Show & Hide Finish Image Indicate
	//--------------------------------------------
	public void FinishImgON(){
		starFinishImage.SetActive (true);
	}
	public void FinishImgOFF(){
		starFinishImage.SetActive (false);
	}
}
