/*
 * Holds a star figure's correct connections as index pairs and turns each into a key with the
 * smaller index first, so (5,2) becomes "2%to%5", the same form TouchScript builds from tapped
 * stars.
 */
using UnityEngine;
using System.Collections.Generic;

public class StarsScript : MonoBehaviour {

	public string starName;
	public List<Vector2> CorrectConnections;
	//---------------------------------------
	// Get Correct Data
	//---------------------------------------
	public List<string> returnCorrectConnection()
	{
		List<string> returnData = new List<string>();

		foreach(Vector2 vec in CorrectConnections)
		{
			string _stConnection = string.Empty;

			if (vec.x < vec.y) {
				_stConnection = vec.x.ToString () + "%to%" + vec.y.ToString ();
			}else if(vec.x > vec.y){
				_stConnection = vec.y.ToString () + "%to%" + vec.x.ToString ();
			}else{
				Debug.LogError ("Have something wrong in your correct connections list!");
			}

			returnData.Add(_stConnection);
		}

		return returnData;
	}

}
