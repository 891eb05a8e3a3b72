/*
 * Writes the chosen chapter and star into the persistent SceneTransporter, and for a star picked
 * by name also plays the start sound and opens MainPlay after a short pause.
 */
using UnityEngine;
using System.Collections;

public class SceneStation : MonoBehaviour {
	public SceneTransporter transporter;
	public SceneManager manager;
	public SoundOnScene sounds;
	//--------------------------------------
	// Find Transporter
	//--------------------------------------
	public virtual void Start(){
		transporter = (SceneTransporter)FindObjectOfType(typeof(SceneTransporter));
	}

	//--------------------------------------
	// Chapter
	//--------------------------------------
	public void SetChapter( int _chapter ){
		transporter.chapter = _chapter;
	}


	#region Star Scene Option
	//--------------------------------------
	// Star Scene Option
	//--------------------------------------
	public void SetStar( string _star ){
		// The string overload parses a star name such as "5" into 5; a name that is not a number
		// throws before any sound or scene change happens.
		transporter.star = int.Parse(_star);
		sounds.Play("Start");
		StartCoroutine(Delay());
	}
	IEnumerator Delay(){		
		yield return new WaitForSeconds(0.4f);
		manager.GoToScene("MainPlay");
	}
	//--------------------------------------
	// Star Scene Option
	//--------------------------------------
	public void SetStar( int _star ){
		transporter.star = _star;
	}
	#endregion
}
