/*
 * Guides a first play on three stars named 1, 2 and 3: Awake shows three arrows and hides the undo
 * button, and each tap that lands on a star outside the UI hides that star's arrow. The first star
 * tapped is remembered, and once all three arrows are hidden, that star's arrow is shown again a
 * single time.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TutorialForNewbie : MonoBehaviour {
	public bool isUpdate;
	public GameObject arrow1;
	public GameObject arrow2;
	public GameObject arrow3;
	public TouchScript touch;
	public GameObject undoButton;

	/// <summary>
	/// 0 until a star is tapped, then 1, 2 or 3 for the first star; -1 once the final arrow has
	/// been shown, so it is shown only once.
	/// </summary>
	int root = 0;

	//----------------------------------
	// Active arrow tutorial
	//----------------------------------
	void Awake(){
		arrow1.transform.parent.gameObject.SetActive (true);
		arrow1.SetActive (true);
		arrow2.SetActive (true);
		arrow3.SetActive (true);
		undoButton.SetActive (false);
	}
	//--------------------------------------
	// Tutorial for newbie
	//--------------------------------------
    private bool IsPointerOverGameObject(int fingerId)
    {
        EventSystem eventSystem = EventSystem.current;
        return (eventSystem.IsPointerOverGameObject(fingerId) && eventSystem.currentSelectedGameObject != null);
    }

	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Ray playerTouch = Camera.main.ScreenPointToRay (Input.mousePosition);

			// Clicks and touches over any UI object are dropped before the raycast, so pressing a
			// button does not count as a star tap.
			if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject (-1)) {
				return;
			}
			if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject()) {
				return;
			}
			if (Input.touchCount > 0) {
				if (Input.GetTouch(0).phase == TouchPhase.Began) {
					if (IsPointerOverGameObject(Input.GetTouch(0).fingerId)) {
						return;
					}
				}
			}

			//--------------------------------------------
			// Get Data of Raycast
			//--------------------------------------------
			RaycastHit hit;
			if (Physics.Raycast (playerTouch, out hit, 100)) {
				
				//--------------------------------------------
				// Star 1
				//--------------------------------------------
				if (hit.transform.gameObject.name == "1"){
					if (root == 0){
						root = 1;
					}
					arrow1.SetActive (false);
					//--------------------------------------------
					// Star 2
					//--------------------------------------------
				}else if (hit.transform.gameObject.name == "2"){
					if (root == 0){
						root = 2;
					}
					arrow2.SetActive (false);
					//--------------------------------------------
					// Star 3
					//--------------------------------------------
				}else if (hit.transform.gameObject.name == "3"){
					if (root == 0){
						root = 3;
					}
					arrow3.SetActive (false);
				}
				// For example, tapping 2, then 1, then 3 hides all three arrows, then turns arrow
				// 2 back on.
				if (!arrow1.activeSelf && !arrow2.activeSelf && !arrow3.activeSelf && root != -1) {
					if (root == 1)
						arrow1.SetActive (true);
					if (root == 2)
						arrow2.SetActive (true);
					if (root == 3)
						arrow3.SetActive (true);

						root = -1;
				}
			}
		}
	}
}
