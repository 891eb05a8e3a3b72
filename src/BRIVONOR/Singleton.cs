/*
 * Gives each component type T one shared instance: the getter finds one in the scene on first use,
 * Awake destroys later duplicates' objects, and a level load clears the cached reference.
 */
using UnityEngine;

namespace BRIVONOR{
	[AddComponentMenu("BRIVONOR/Singleton")]
	public class Singleton <T>: MonoBehaviour where T: MonoBehaviour {
		public static T s_instance = null;
		public static  T instance{
			get{
				if(s_instance == null) {
					s_instance = (T) FindObjectOfType(typeof(T));
					if(s_instance == null){
						Debug.Log("An instance of " + typeof(T) + " is needed in the scene, but there is none.");
					}
				}
				return s_instance;
			}
		}
		void Awake() {
			if(s_instance != null && s_instance != this as T){
				Destroy(this.gameObject);
				return;
			}else{
				s_instance = this as T;
			}
		}
		public virtual void OnLevelWasLoaded(int level) {
			s_instance = null;
		}
	}
}
