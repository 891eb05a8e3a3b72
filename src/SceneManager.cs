using UnityEngine;

public class SceneManager : MonoBehaviour {
	//--------------------------------------
	// Load Scene By Name
	//--------------------------------------
	public void GoToScene( string _scenename ){
		UnityEngine.SceneManagement.SceneManager.LoadScene (_scenename);
	}
}
