using UnityEngine;

public class Swipe : MonoBehaviour {
	public ChapterSelectManager chaptermanager;
	public float minSwipeDistX;

	private Vector2 startPos;

	void Update() {
		// track a single touch as a direction control.
		if (Input.touchCount > 0) {
			// Only the first touch counts; startPos is kept from Began until Ended.
			Touch touch = Input.touches[0];		
			switch (touch.phase) {
			case TouchPhase.Began:
				startPos = touch.position;
				break;
			// judgement for a swipe	
			case TouchPhase.Ended: {
				// if the swipe has a x component (and is big enough), it's
				// hotizontal.
				float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0)
					- new Vector3(startPos.x, 0, 0)).magnitude;
				// Only horizontal distance counts; e.g. start x=100, end x=40, minSwipeDistX 50
				// gives 60, a left swipe.
				if (swipeDistHorizontal > minSwipeDistX) {
					float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
					if (swipeValue > 0){
						chaptermanager.ToTheRight();
					}
					else if (swipeValue < 0){
						chaptermanager.ToTheLeft();
					}
				}
				break;
			}		
			}
		}
	}
}
