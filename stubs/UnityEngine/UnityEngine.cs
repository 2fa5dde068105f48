// Plain stand-in for the Unity engine.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public override string ToString() { return $"({x}, {y}, {z})"; }
	}

	public struct Quaternion { public Vector3 eulerAngles; }

	public class Object {
		public string name;
		public static implicit operator bool(Object o) { return o != null; }
		/// <summary>
		/// Unlike Unity, which copies every component and the scale, this stub's clone is a bare
		/// object holding only the name, position and rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var clone = new GameObject(original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.localEulerAngles = rotation.eulerAngles;
			return clone;
		}
		/// <summary>
		/// This stub removes a GameObject from the scene at once and ignores components. Unity
		/// destroys at the end of the frame and can also destroy a single component.
		/// </summary>
		public static void Destroy(Object o) { GameObject.Scene.Remove(o as GameObject); }
	}

	public class GameObject : Object {
		public static List<GameObject> Scene = new List<GameObject>();
		public List<Component> Components = new List<Component>();
		public string tag;
		public bool activeSelf = true;
		public Transform transform;
		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Scene.Add(this); }
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			Components.Add(c);
			return c;
		}
		public T GetComponent<T>() { return Components.OfType<T>().FirstOrDefault(); }
		public void SetActive(bool value) { activeSelf = value; }
		public static GameObject Find(string name) { return Scene.FirstOrDefault(g => g.activeSelf && g.name == name); }
		public static GameObject FindWithTag(string tag) { return Scene.FirstOrDefault(g => g.activeSelf && g.tag == tag); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component {
		public Vector3 position, localEulerAngles, localScale = new Vector3(1, 1, 1);
		public Quaternion rotation { get { return new Quaternion { eulerAngles = localEulerAngles }; } }
	}

	public class Collision { public GameObject gameObject; }

	public enum KeyCode { LeftArrow, RightArrow }

	public static class Input {
		public static List<KeyCode> Down = new List<KeyCode>();
		public static Dictionary<string, float> Axes = new Dictionary<string, float>();
		public static bool GetKeyDown(KeyCode key) { return Down.Contains(key); }
		public static float GetAxis(string name) { return Axes.GetValueOrDefault(name); }
	}

	public static class Application {
		public static string loadedLevelName, Next;
		public static bool Quitted;
		public static void LoadLevel(string name) { Next = name; }
		public static void Quit() { Quitted = true; }
	}

	public static class PlayerPrefs {
		const string Path = "prefs.txt";
		static Dictionary<string, int> Saved = (File.Exists(Path) ? File.ReadAllLines(Path) : new string[0])
			.Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		public static int GetInt(string key, int defaultValue) { return Saved.GetValueOrDefault(key, defaultValue); }
		public static void SetInt(string key, int value) {
			Saved[key] = value;
			File.WriteAllLines(Path, Saved.Select(p => p.Key + "=" + p.Value));
		}
	}
}

namespace UnityEngine.UI {
	public class Slider : MonoBehaviour { public float value; }

	public class Text : MonoBehaviour { public string text; }
}
