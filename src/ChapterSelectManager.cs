/*
 * Runs a five-slot chapter carousel over this object's children. Start collects each child's
 * Animator, hides every child, then shows the first three with the first in the middle. ToTheRight
 * and ToTheLeft shift the centered index by one, cross-fade the slot Animators out of their old
 * positions, then reassign the five slot fields from the chapters list around the new index. Each
 * move cancels and restarts ReCorrect, which later snaps every filled slot to its resting
 * animation state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class ChapterSelectManager : MonoBehaviour {
	/// <summary>
	/// Each slot field holds the Animator currently shown in that carousel position, and null means
	/// the position is empty. Start clears them when there are children, so inspector values are
	/// overwritten.
	/// </summary>
	public Animator chapterVeryLeft, chapterLeft, chapterMiddle, chapterRight, chapterVeryRight;
	
	/// <summary>
	/// Child Animators in hierarchy order, and the list index is the chapter index that
	/// currentChapterInTheMiddle refers to. The list is only created in Start when there is at
	/// least one child, and both move methods read it.
	/// </summary>
	List<Animator> chapters;
	public int currentChapterInTheMiddle;
	// Use this for initialization
	public void Start () {
		if (transform.childCount != 0) {
			chapterVeryLeft = chapterLeft = chapterMiddle = chapterRight = chapterVeryRight = null;

			chapters = new List<Animator> ();
			foreach (Transform child in transform) {
				chapters.Add (child.gameObject.GetComponent<Animator> ());
				// GetComponentInChildren also finds a component on the child itself, so this hides
				// the first Image and Text found on the child or below it. Every chapter starts
				// hidden and unclickable.
				child.GetComponentInChildren<Image> ().enabled = false;
				child.GetComponentInChildren<Text> ().enabled = false;
				child.GetComponent<Button> ().enabled = false;
			}
			//BUTOONS
			if (chapters [0] != null) {
				chapters [0].GetComponentInChildren<Image> ().enabled = true;
				chapters [0].GetComponentInChildren<Text> ().enabled = true;
				// Only the middle chapter gets an enabled Button, so the neighbours are visible
				// but cannot be clicked.
				chapters [0].Play ("Button_In_Middle");
				chapters [0].GetComponent<Button>().enabled = true;
			}
			if (transform.childCount > 1 && chapters [1] != null) {
				chapters [1].GetComponentInChildren<Image> ().enabled = true;
				chapters [1].GetComponentInChildren<Text> ().enabled = true;
				chapters [1].Play ("Button_In_Right");
			}
			if (chapters [0] != null) {
				chapterMiddle = chapters [0];
				currentChapterInTheMiddle = 0;
			}
			if (transform.childCount > 1 && chapters [1] != null) {
				chapterRight = chapters [1];
			}
			// The third chapter is shown and stored in the very-right slot, but no animation state
			// is played for it here.
			if (transform.childCount > 2 && chapters [2] != null) {
				chapters [2].GetComponentInChildren<Image> ().enabled = true;
				chapters [2].GetComponentInChildren<Text> ().enabled = true;
				chapterVeryRight = chapters [2];
			}
		}
	}

	//RE-CORRECT
	public IEnumerator ReCorrect()
	{
		// Waiting 0.5 s lets the 0.2 s cross-fades from a move finish first. Each filled slot is
		// then restarted at normalized time 0 in the resting state that matches its position.
		yield return new WaitForSeconds (0.5f);

		if (chapterVeryLeft != null) 
			chapterVeryLeft.Play ("Button_In_VeryLeft", -1, 0f);
		
		if (chapterLeft != null) 
			chapterLeft.Play ("Button_In_Left", -1, 0f);

		if (chapterMiddle != null)
			chapterMiddle.Play ("Button_In_Middle", -1, 0f);
		
		if (chapterRight != null)
			chapterRight.Play ("Button_In_Right", -1, 0f);
		
		if (chapterVeryRight != null)
			chapterVeryRight.Play ("Button_In_VeryRight", -1, 0f);	
	}

	/// <summary>
	/// Brings the chapter on the left into the middle by decrementing the index. At index 0 nothing
	/// moves, but ReCorrect still restarts. Example with Count 6, going from index 3 to 2: veryLeft
	/// 0, left 1, middle 2, right 3, veryRight 4, and the old veryRight, chapter 5, is hidden.
	/// </summary>
	public void ToTheRight()
	{
		// Cancels a pending ReCorrect so it cannot snap the slots mid-animation after a quick
		// second tap.
		StopAllCoroutines ();

		if (currentChapterInTheMiddle != 0) {
			//chapter in-middle
			currentChapterInTheMiddle--;
			currentChapterInTheMiddle = Mathf.Clamp (currentChapterInTheMiddle, 0, chapters.Count - 1);

			if (currentChapterInTheMiddle >= 0 & currentChapterInTheMiddle < chapters.Count) {
				//animate
				if (chapterMiddle != null)
					chapterMiddle.CrossFade ("Button_From_Middle_To_Right", 0.2f);
				if (chapterRight != null)
					chapterRight.CrossFade ("Button_From_Right_To_VeryRight", 0.2f);
				if (chapterVeryLeft != null)
					chapterVeryLeft.CrossFade ("Button_From_VeryLeft_To_Left", 0.2f);
				if (chapterLeft != null)
					chapterLeft.CrossFade ("Button_From_Left_To_Middle", 0.2f);
				//button enable
				if (currentChapterInTheMiddle >= 0) {
					chapterMiddle = chapters [currentChapterInTheMiddle];
					// The new middle's Button is enabled here. The old middle becomes chapterRight
					// below and its Button is disabled there, which keeps only the centered
					// chapter clickable.
					chapterMiddle.GetComponent<Button> ().enabled = true;
				}
				//Desable
				if (currentChapterInTheMiddle + 1 < chapters.Count) { 
					chapterRight = chapters[currentChapterInTheMiddle + 1];
					if (chapterRight != null) {
						chapterRight.GetComponentInChildren<Image> ().enabled = true;
						chapterRight.GetComponentInChildren<Text> ().enabled = true;
						chapterRight.GetComponent<Button> ().enabled = false;
					}
				} else {
					chapterRight = null;
				}

				if (currentChapterInTheMiddle + 2 < chapters.Count) { 
					if (chapterVeryRight != null) {
						// Hides the chapter leaving the view on the right before the very-right
						// slot is refilled.
						chapterVeryRight.GetComponentInChildren<Image> ().enabled = false;
						chapterVeryRight.GetComponentInChildren<Text> ().enabled = false;	
					}
					chapterVeryRight = chapters[currentChapterInTheMiddle + 2];
					if (chapterVeryRight != null) {
						chapterVeryRight.GetComponentInChildren<Image> ().enabled = true;
						chapterVeryRight.GetComponentInChildren<Text> ().enabled = true;
					}
				} else {
					chapterVeryRight = null;
				}

				if(currentChapterInTheMiddle - 1 >= 0)
				{
					chapterLeft = chapters[currentChapterInTheMiddle - 1];
					if (chapterLeft != null) {
						chapterLeft.GetComponentInChildren<Image> ().enabled = true;
						chapterLeft.GetComponentInChildren<Text> ().enabled = true;
						chapterLeft.GetComponent<Button> ().enabled = false;
					}
				}else {
					chapterLeft = null;
				}

				if(currentChapterInTheMiddle - 2 >= 0)
				{
					chapterVeryLeft = chapters[currentChapterInTheMiddle - 2];
					if (chapterVeryLeft != null) {
						chapterVeryLeft.GetComponentInChildren<Image> ().enabled = true;
						chapterVeryLeft.GetComponentInChildren<Text> ().enabled = true;
					}
				}else {
					chapterVeryLeft = null;
				}
			}
		}

		// Runs on every call, even when the index did not change, so the slots are always
		// re-snapped to rest.
		StartCoroutine (ReCorrect ());
	}

	/// <summary>
	/// Mirror of ToTheRight: the chapter on the right moves into the middle and the index
	/// increases. At the last index nothing moves. Example with Count 6, going from index 2 to 3:
	/// veryLeft 1, left 2, middle 3, right 4, veryRight 5, and the old veryLeft, chapter 0, is
	/// hidden.
	/// </summary>
	public void ToTheLeft()
	{
		StopAllCoroutines ();

		if (currentChapterInTheMiddle != chapters.Count - 1) {
			//chapter in-middle
			currentChapterInTheMiddle++;
			currentChapterInTheMiddle = Mathf.Clamp (currentChapterInTheMiddle, 0, chapters.Count - 1);

			if (currentChapterInTheMiddle >= 0 & currentChapterInTheMiddle < chapters.Count) {
				//animate
				if (chapterMiddle != null)
					chapterMiddle.CrossFade ("Button_From_Middle_To_Left", 0.2f);
				if (chapterRight != null)
					chapterRight.CrossFade ("Button_From_Right_To_Middle", 0.2f);
				if (chapterVeryRight != null)
					chapterVeryRight.CrossFade ("Button_From_VeryRight_To_Right", 0.2f);
				if (chapterLeft != null)
					chapterLeft.CrossFade ("Button_From_Left_To_VeryLeft", 0.2f);
				//button enable
				if (currentChapterInTheMiddle >= 0) {
					chapterMiddle = chapters [currentChapterInTheMiddle];
					chapterMiddle.GetComponent<Button> ().enabled = true;
				}
				//Desable
				if (currentChapterInTheMiddle + 1 < chapters.Count) { 
					chapterRight = chapters[currentChapterInTheMiddle + 1];
					if (chapterRight != null) {
						chapterRight.GetComponentInChildren<Image> ().enabled = true;
						chapterRight.GetComponentInChildren<Text> ().enabled = true;
						chapterRight.GetComponent<Button> ().enabled = false;
					}
				} else {
					chapterRight = null;
				}

				if (currentChapterInTheMiddle + 2 < chapters.Count) { 
					chapterVeryRight = chapters[currentChapterInTheMiddle + 2];
					if (chapterVeryRight != null) {
						chapterVeryRight.GetComponentInChildren<Image> ().enabled = true;
						chapterVeryRight.GetComponentInChildren<Text> ().enabled = true;
					}
				} else {
					chapterVeryRight = null;
				}

				if(currentChapterInTheMiddle - 1 >= 0)
				{
					chapterLeft = chapters[currentChapterInTheMiddle - 1];
					if (chapterLeft != null) {
						chapterLeft.GetComponentInChildren<Image> ().enabled = true;
						chapterLeft.GetComponentInChildren<Text> ().enabled = true;
						chapterLeft.GetComponent<Button> ().enabled = false;
					}
				}else {
					chapterLeft = null;
				}

				if(currentChapterInTheMiddle - 2 >= 0)
				{
					if (chapterVeryLeft != null) {
						// Hides the chapter leaving the view on the left before the very-left slot
						// is refilled.
						chapterVeryLeft.GetComponentInChildren<Image> ().enabled = false;
						chapterVeryLeft.GetComponentInChildren<Text> ().enabled = false;
					}
					chapterVeryLeft = chapters[currentChapterInTheMiddle - 2];
					if (chapterVeryLeft != null) {
						chapterVeryLeft.GetComponentInChildren<Image> ().enabled = true;
						chapterVeryLeft.GetComponentInChildren<Text> ().enabled = true;
					}
				}else {
					chapterVeryLeft = null;
				}
			}
		}

		StartCoroutine (ReCorrect ());
	}
}
