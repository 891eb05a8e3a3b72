// Stand-in for the Unity engine, not Unity itself: the components, input, physics and small types
// that the game's scripts and the example call. Nothing is drawn; sounds and PlayerPrefs print a line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Camera : Behaviour {
		public static Camera main { get { return (Camera)FindObjectOfType(typeof(Camera)); } }

		// A screen point is the same world x, y; the ray goes along +z from the camera.
		public Ray ScreenPointToRay(Vector3 point) {
			return new Ray { origin = new Vector3(point.x, point.y, transform.position.z), direction = new Vector3(0, 0, 1) };
		}
	}

	public struct Ray {
		public Vector3 origin, direction;
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public static class Physics {
		// The nearest active, enabled BoxCollider that a ray along +z meets within maxDistance.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (BoxCollider box in FindObjects<BoxCollider>()) {
				Vector3 centre = box.transform.position, half = new Vector3(box.size.x / 2, box.size.y / 2, box.size.z / 2);
				float distance = Math.Max(0, centre.z - half.z - ray.origin.z);
				if (box.enabled && Math.Abs(ray.origin.x - centre.x) <= half.x && Math.Abs(ray.origin.y - centre.y) <= half.y
					&& centre.z + half.z >= ray.origin.z && distance <= maxDistance && distance < nearest) {
					nearest = distance;
					hit.transform = box.transform;
				}
			}
			return (object)hit.transform != null;
		}

		static IEnumerable<T> FindObjects<T>() { return Object.FindObjectsOfType(typeof(T)).Cast<T>(); }
	}

	public class BoxCollider : Behaviour {
		public Vector3 size;
	}

	public class Animator : Behaviour {
		public string state;

		public void Play(string stateName, int layer = -1, float normalizedTime = 0) { state = stateName; }
		public void CrossFade(string stateName, float transitionDuration) { state = stateName; }
	}

	public class SpriteRenderer : Behaviour {
		public Color color;
	}

	public class LineRenderer : Behaviour {
		Vector3 start, end;

		public void SetPosition(int index, Vector3 position) {
			if (index == 0)
				start = position;
			else
				end = position;
		}

		public Vector3 GetPosition(int index) { return index == 0 ? start : end; }
	}

	public class AudioSource : Behaviour {
		public void Play() { Console.WriteLine("Sound: " + name); }
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
		public int fingerId;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public static class Input {
		internal static bool mouseDown;
		public static Vector3 mousePosition { get; internal set; }
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	// Kept in memory for the run; an unknown key reads 0.
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) {
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
			Console.WriteLine("PlayerPrefs " + key + " = " + value);
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Mathf {
		public static int Clamp(int value, int min, int max) { return Math.Min(Math.Max(value, min), max); }
		public static float Sign(float f) { return f >= 0 ? 1 : -1; }
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Color {
		public float r, g, b, a;

		public static Color black { get { return new Color { a = 1 }; } }
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}

	public class HideInInspector : Attribute { }

	public static class Application {
		public static void LoadLevelAsync(string name) { Engine.LoadScene(name); }
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
	}
}
