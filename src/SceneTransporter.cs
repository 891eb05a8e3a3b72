/*
 * Carries the chosen chapter and star between scenes; Start keeps this object across scene loads,
 * or destroys it if another SceneTransporter object is found.
 */
using UnityEngine;
using BRIVONOR;

public class SceneTransporter : Singleton<SceneTransporter>{
	public int chapter;
	public int star;
	//--------------------------------------
	// Don't Destroy
	//--------------------------------------
	void Start(){
		//Check Prefab on hirarcy
		SceneTransporter obj = (SceneTransporter)FindObjectOfType(typeof(SceneTransporter));
		if(obj != null && obj.gameObject != this.gameObject){
			Destroy(this.gameObject);
		}
		DontDestroyOnLoad(this.gameObject);
	}
}
