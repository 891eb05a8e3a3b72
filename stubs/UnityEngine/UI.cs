// Stand-in for Unity's UI and event system, not Unity itself: texts, images and buttons, whose
// onClick the host calls when a button is pressed. There is no UI hit test.
using System;

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour { }

	public class Button : Behaviour {
		public class ButtonClickedEvent {
			Action listeners;

			public void AddListener(Action listener) { listeners += listener; }
			public void Invoke() { if (listeners != null) listeners(); }
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem : Behaviour {
		public static EventSystem current { get { return (EventSystem)FindObjectOfType(typeof(EventSystem)); } }
		public GameObject currentSelectedGameObject { get { return null; } }

		public bool IsPointerOverGameObject(int pointerId = -1) { return false; }
	}
}
