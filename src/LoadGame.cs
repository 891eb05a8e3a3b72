using UnityEngine;
using UnityEngine.UI;

public class LoadGame : MonoBehaviour {
	public int chapter;
	public int star;
	public int nextChapter;
	public int nextStar;
	public StarsStation starstation;
	public TouchScript touch;
	public GamePlay gameplay;
	//--------------------------------------
	// Show Chosen Level
	//--------------------------------------
	void Start () {
		// Levels are inactive children named "<chapter>-<star>".
		chapter = SceneTransporter.instance.chapter;
		star = SceneTransporter.instance.star;
		transform.Find (chapter.ToString () + "-" + star.ToString ()).gameObject.SetActive (true);

		if (transform.Find (chapter.ToString () + "-" + (star + 1).ToString ()) != null) {
			nextChapter = chapter;
			nextStar = star + 1;
		} else {
			nextChapter = chapter + 1;
			nextStar = 1;
		}
		//--------------------------------------
		// Hand Level Data To Play Scripts
		//--------------------------------------
		starstation.GetStars ();
		touch._correctConnection = starstation.currentStars.returnCorrectConnection ();
		touch.totalLineCount.text = touch._correctConnection.Count.ToString ();

		GameObject finish = starstation.currentStars.transform.Find ("Finish").gameObject;
		gameplay.finishImage = finish;
		starstation.starFinishImage = finish;
		//--------------------------------------
		// Question & Answer
		//--------------------------------------
		StarQuiz quiz = starstation.currentStars.GetComponent<StarQuiz> ();
		if (quiz != null) {
			gameplay.isQA = true;
			gameplay.correctAnswer = quiz.correctAnswers;
			for (int i = 0; i < quiz.answers.Count; i++) {
				gameplay.QABoard.transform.GetChild (i).GetComponentInChildren<Text> (true).text = quiz.answers [i];
			}
		}
	}
}
