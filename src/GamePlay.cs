/*
 * Ends a level on a win or a loss. GameFinish darkens the background, stops the timer and touch
 * input, and hides the in-game buttons. It then saves progress and shows the win screen, opens the
 * question step, or shows the lose screen. TakeAnswer completes the question step by calling
 * GameFinish again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePlay : MonoBehaviour {
	public GameObject tutorialButton, tutorialButtonOFF, showHomeButtonON, showHomeButtonOFF, undoButton, homeButton, replayButton, finishButton, finishButtonOFF;
	public StarsStation starstation;
	public SpriteRenderer bg;
	public LoadGame load;
	public GameObject loseScreen, winScreen;
	[HideInInspector]
	public GameObject finishImage;
	public CooldownToLose cooldownSystem;
	public TouchScript touch;

	//Question and Answer
	public bool isQA;
	public string correctAnswer;
	public GameObject beforeQABoard;	//MakeSure Player click Finish Button correct
	public GameObject QABoard;
	public SoundOnScene sounds;

	public void GameFinish(bool _correct)
	{
		bg.color = Color.black;
		cooldownSystem.gameObject.SetActive (false);
		touch.enabled = false;
		
		tutorialButton.SetActive (false);
		homeButton.SetActive (false);
		replayButton.SetActive (false);
		finishButton.SetActive (false);
		finishButtonOFF.SetActive (false);
		undoButton.SetActive (false);
		tutorialButtonOFF.SetActive (false);
		showHomeButtonON.SetActive (false);
		showHomeButtonOFF.SetActive (false);
		starstation.currentStars.transform.Find ("Tutorial").gameObject.SetActive (false);
		
		if (_correct) {
			// With isQA set, a correct finish opens beforeQABoard instead of winning. TakeAnswer
			// clears isQA before calling back, so that second call takes the win path.
			if(!isQA)
			{
				// Sets this level's key to 1, for example "level:2-3" for chapter 2 star 3. The
				// next level's value is changed to 0 only when it is stored as -1.
				string s = "level:"+load.chapter.ToString()+"-"+load.star.ToString();
				PlayerPrefs.SetInt (s, 1);
				s = "level:"+load.nextChapter.ToString()+"-"+load.nextStar.ToString();
				if(PlayerPrefs.GetInt(s) == -1)
				{
					PlayerPrefs.SetInt (s, 0);
				}
				
				sounds.Play ("Win");
				winScreen.SetActive (true);
				finishImage.SetActive (true);
				foreach(GameObject g in touch._currentLine)
				{
					g.SetActive (true);
				}
				
				//Show Ads
				GameObject.FindGameObjectWithTag ("Ads").GetComponent<AdsByWinAndLose>().ShowAds();
			}else {
				beforeQABoard.SetActive(true);
			}
			

		}else {
			sounds.Play ("Lose");
			loseScreen.SetActive (true);
			
			//Show Ads
			GameObject.FindGameObjectWithTag ("Ads").GetComponent<AdsByWinAndLose>().ShowAds();
		}
	}

	public void TakeAnswer(string buttonName)
	{
		// Compares the Text under the named QABoard child with correctAnswer using exact string
		// equality.
		if (QABoard.transform.Find(buttonName).GetComponentInChildren<Text> ().text == correctAnswer) {
			isQA = false;
			GameFinish(true);
		} else {
			GameFinish(false);
		}

		QABoard.SetActive(false);
	}
}
