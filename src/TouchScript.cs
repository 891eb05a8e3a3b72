/*
 * Turns taps on star colliders into one connected path and checks it against the answer. The first
 * tap picks a start star; each later tap on another star builds a sorted key such as "2%to%5",
 * draws a line and makes that star the new start. When the key count reaches the answer count,
 * GamePlay is told whether every key was correct; Undo steps all three lists back together.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;
using UnityEngine.EventSystems;

public class TouchScript : MonoBehaviour {
	public Transform currentStarPosition;
	public SoundOnScene sound;
	//--------------------------------------
	// Test UI or Not
	//--------------------------------------
	public bool displayLine;
	public bool displayTotalLineCount;
	public Text totalLineCount;
	//--------------------------------------
	// Line Prefab
	//--------------------------------------
	public GameObject linePrefab;
	public GamePlay gamePlayScript; 

	private GameObject startPoint;
	private GameObject endPoint;
	/// <summary>
	/// Answer keys, compared with the player's keys only by count and membership, so their order
	/// does not matter.
	/// </summary>
	public  List<string> _correctConnection;
	private List<string> _currentConnection;
	[HideInInspector]
	public List<GameObject> _currentLine;
	/// <summary>
	/// Every star visited in tap order; Undo steps back through it to restore the previous start.
	/// </summary>
	private List<GameObject> _starsHadConnected = new List<GameObject> ();
	//---------------------------------------------
	// Star Stations
	//---------------------------------------------
	void Start(){
		_currentConnection = new List<string>();
	}
	//---------------------------------------------
	// Player Touch & Finger Limit
	//---------------------------------------------
    private bool IsPointerOverGameObject(int fingerId)
    {
        EventSystem eventSystem = EventSystem.current;
        return (eventSystem.IsPointerOverGameObject(fingerId) && eventSystem.currentSelectedGameObject != null);
    }

    void Update () {
		if (Input.GetMouseButtonDown (0)) {
			//--------------------------------------------
			// Bulding Raycast
			//--------------------------------------------
			Ray playerTouch = Camera.main.ScreenPointToRay (Input.mousePosition);
			// Taps that begin on a selected UI element are dropped so they do not also pick a star
			// behind it.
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
				// Check Start Line
				//--------------------------------------------
				if (startPoint == null) {
					// No start yet: the hit object becomes the first star and is recorded, and no
					// line is drawn.
					startPoint = hit.transform.gameObject;
					currentStarPosition.gameObject.SetActive (true);
					currentStarPosition.position = startPoint.transform.position;
					sound.Play ("Ding");
					_starsHadConnected.Add(startPoint);
				}
				//--------------------------------------------
				// Check End Line and generate the connection
				//--------------------------------------------
				else{
					string _stringConnection;
					endPoint = hit.transform.gameObject;
					// Star names must parse as integers or this throws; tapping 5 then 2 gives
					// "2%to%5", the same key as 2 then 5, and tapping the start star again returns
					// with nothing changed.
					if (int.Parse (startPoint.name) < int.Parse (endPoint.name)) {
						_stringConnection = int.Parse (startPoint.name).ToString() + "%to%" + int.Parse (endPoint.name).ToString();
					}else if(int.Parse (startPoint.name) > int.Parse (endPoint.name)){
						_stringConnection = int.Parse (endPoint.name).ToString() + "%to%" + int.Parse (startPoint.name).ToString();
					}else{
						return;
					}

					//--------------------------------------------
					//Check current connection
					//--------------------------------------------
					if (_currentConnection.Contains (_stringConnection)) {
						return;
					} else {
						_currentConnection.Add (_stringConnection);
					}

					//--------------------------------------------
					//Generate connection
					//--------------------------------------------
					GameObject line = Instantiate (linePrefab);
					LineRenderer _lr = line.GetComponent<LineRenderer> ();
					_lr.SetPosition (0, startPoint.transform.position);
					_lr.SetPosition (1, endPoint.transform.position);
					// Lines are kept even when hidden so StarsStation can toggle them and Undo can
					// remove the newest.
					_currentLine.Add (_lr.gameObject);
					sound.Play ("Ding");
					//--------------------------------------------
					// Check Show Line Function
					//--------------------------------------------
					if (!displayLine) {
						line.SetActive(false);
					}
					//--------------------------------------------
					// Check Show Total Line Function & Set Value
					//--------------------------------------------
					if (totalLineCount.gameObject.activeSelf && displayTotalLineCount) {
						// The label must hold an integer; it counts lines left, so 5 becomes 4.
						totalLineCount.text = (int.Parse (totalLineCount.text) - 1).ToString();
					}
					//--------------------------------------------
					// Connect Node & Line
					//--------------------------------------------
					startPoint = endPoint;
					endPoint = null;
					currentStarPosition.position = startPoint.transform.position;
					_starsHadConnected.Add(startPoint);

					//--------------------------------------------
					// Check the correct solution
					//--------------------------------------------
					if (_currentConnection.Count == _correctConnection.Count) {
						foreach (string C in _currentConnection) {
							if (!_correctConnection.Contains (C)) {
								gamePlayScript.GameFinish (false);
								currentStarPosition.gameObject.SetActive(false);
								return;
							} 
						}
						gamePlayScript.GameFinish (true);
						currentStarPosition.gameObject.SetActive(false);
					}
				}
			} 
		}
	}
	//--------------------------------------------
	// Function Undo
	//--------------------------------------------
	public void Undo(){
		//---------------------------------------
		// Check Line
		//---------------------------------------
		if(_currentLine.Count > 0){
			// Removes the newest line, its key and its end star together; each list is checked on
			// its own, so an empty one is skipped.
			Destroy (_currentLine[_currentLine.Count - 1]);
			_currentLine.RemoveAt(_currentLine.Count - 1);
		}
		//---------------------------------------
		// Check Connection List
		//---------------------------------------
		if (_currentConnection.Count > 0) {
			_currentConnection.RemoveAt (_currentConnection.Count - 1);
		}
		//---------------------------------------
		// Check Stars List
		//---------------------------------------
		if (_starsHadConnected.Count > 1) {
			_starsHadConnected.RemoveAt (_starsHadConnected.Count - 1);
			startPoint = _starsHadConnected [_starsHadConnected.Count - 1];
			currentStarPosition.position = startPoint.transform.position;
			//---------------------------------------
			// Check Total Line Count
			//---------------------------------------
			if (totalLineCount.gameObject.activeSelf && displayTotalLineCount) {
				totalLineCount.text = (int.Parse (totalLineCount.text) + 1).ToString ();
			}
		}else if (_starsHadConnected.Count == 1) {
			_starsHadConnected.RemoveAt(_starsHadConnected.Count - 1);
			currentStarPosition.gameObject.SetActive (false);
			startPoint = null;
		}
	}
}
