/*
 * Counts timeRemain down by frame time, shows whole seconds (4.7 shows "4 s") and reports a loss
 * through GameFinish(false) once it reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class CooldownToLose : MonoBehaviour {
	public float timeRemain;
	public Text displayTime;
	public GamePlay gameplay;
	
	// Update is called once per frame
	void Update () {
		displayTime.text = ((int)timeRemain).ToString () + " s";
		
		if (timeRemain <= 0) {
			timeRemain = 0;
			gameplay.GameFinish(false);
		}else{
			timeRemain -= Time.deltaTime;
		}
	}
}
