/*
 * Holds one correct answer string and a list of answer options.
 */
using UnityEngine;
using System.Collections.Generic;

public class StarQuiz : MonoBehaviour {
	public string correctAnswers;
	public List<string> answers = new List<string> ();
}
