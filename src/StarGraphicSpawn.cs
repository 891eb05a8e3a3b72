/*
 * Puts a copy of the star prefab on every child except those named Finish or Tutorial, hiding that
 * child's own sprite so only the spawned node is drawn at its position.
 */
using UnityEngine;
using System.Collections.Generic;

public class StarGraphicSpawn : MonoBehaviour {

	public GameObject starPrefab;

	List<Transform> starchild = new List<Transform>();
	//--------------------------------------
	// Instantiate Star Link Node
	//--------------------------------------
	void Start () {
		foreach (Transform child in transform){
			if (child.name != "Finish" && child.name != "Tutorial") {
				starchild.Add (child);
			}
		}
		foreach (Transform child in starchild){
			if (child.GetComponent<SpriteRenderer>() != null) {
				child.GetComponent<SpriteRenderer> ().enabled = false;
			}

			GameObject node = Instantiate (starPrefab);

			node.transform.SetParent(child);
			node.transform.localPosition = Vector3.zero;
		}
	}
}
