// Stand-in for the Unity engine, the host that loads these scripts and cannot be had here:
// only the members the scripts call, and what a host needs to drive them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object {
		public static void Destroy(Object obj, float t) => ((GameObject)obj).life = t;
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new List<GameObject>();
		public string tag;
		public Transform transform = new Transform();
		public float life = float.PositiveInfinity;
		List<Component> components = new List<Component>();

		public GameObject(string tag) { this.tag = tag; scene.Add(this); }

		public static GameObject FindWithTag(string tag) => scene.Find(g => g.tag == tag);

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		// Calls the method of that name on each script of this object, as Unity does.
		public void SendMessage(string name, params object[] args) {
			foreach (Component c in components)
				c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
		}

		// Runs n frames: Update on every object in the scene, then takes out those whose Destroy time has come.
		public static void Frames(int n) {
			for (int i = 0; i < n; i++)
				foreach (GameObject g in scene.ToArray()) {
					g.SendMessage("Update");
					if ((g.life -= Time.deltaTime) <= 0) scene.Remove(g);
				}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
	}

	public class MonoBehaviour : Component { }
	public class Collider : Component { }

	public class AudioSource : Component {
		public bool mute;
		public int played;
		public void Play() { played++; }
	}

	public class Transform {
		public Vector3 position;
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Time { public static float deltaTime; }
	public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }
	public static class Screen { public static int width = 1920, height = 1080; }
	public class SerializeField : Attribute { }
	public class Sprite { }
	public class GUISkin { }
	public enum KeyCode { Escape }

	public static class GUI {
		public static GUISkin skin;

		// True when this frame's click lies inside the button.
		public static bool Button(Rect r, string text, string style) =>
			Input.click is Vector3 p && p.x >= r.x && p.x < r.x + r.width && p.y >= r.y && p.y < r.y + r.height;
	}

	public static class Input {
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static Vector3? click;
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
	}

	public static class Application {
		public static string persistentDataPath;
		public static int loadedLevel = -1;
		public static void LoadLevel(int index) { loadedLevel = index; }
	}
}

namespace UnityEngine.UI
{
	public class InputField : Component { public string text = ""; }
	public class Text : Component { public string text; }
}
