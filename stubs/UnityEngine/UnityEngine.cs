// A stand-in for the Unity engine: the members that the scripts call, and a frame loop that hosts them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public enum KeyCode { W, A, D, Space, LeftShift }

public struct Vector3 (float x, float y, float z) {
	public float x = x, y = y, z = z;

	public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);

	public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
}

public struct Quaternion {
	public float angle;
}

public struct Rect {
	/// <summary>
	/// The arguments are dropped, so the rectangle holds nothing, unlike Unity, whose Rect stores
	/// position and size.
	/// </summary>
	public Rect (float x, float y, float width, float height) {
	}
}

public class Object {
	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		GameObject prefab = (GameObject) original, clone = new GameObject (prefab.name + "(Clone)") { tag = prefab.tag };
		clone.transform.localPosition = position;
		clone.transform.localAngle = rotation.angle;
		foreach (Component component in prefab.components) {
			Component copy = (Component) component.MemberwiseClone ();
			foreach (FieldInfo field in copy.GetType ().GetFields ()) {
				object value = field.GetValue (copy);
				field.SetValue (copy, value == prefab ? clone : value == prefab.transform ? clone.transform : value);
			}
			clone.components.Add (copy);
		}
		Engine.objects.Add (clone);
		return clone;
	}

	/// <summary>
	/// Only GameObjects can be destroyed in this stub, because the cast fails for a component,
	/// unlike Unity, which can also remove a single component.
	/// </summary>
	public static void Destroy (Object obj, float t = 0) => ((GameObject) obj).doomedAt = Engine.now + t;
}

public class GameObject (string name) : Object {
	public string name = name, tag;
	public Transform transform = new Transform ();
	public List<Component> components = new ();
	internal bool started;
	internal double? doomedAt;
	internal Dictionary<IEnumerator, double> coroutines = new ();

	public T GetComponent<T> () where T : Component => components.Find (component => component is T) as T;
}

public class Transform {
	public Transform parent;
	public Vector3 localPosition;
	public float localAngle;

	public Vector3 position => parent == null ? localPosition : parent.position + Turn (localPosition, parent.rotation.angle);

	public Quaternion rotation => new Quaternion { angle = parent == null ? localAngle : parent.rotation.angle + localAngle };

	public void Translate (Vector3 translation) => localPosition += Turn (translation, localAngle);

	/// <summary>
	/// Only the z angle is used, unlike Unity, which rotates about all three axes.
	/// </summary>
	public void Rotate (Vector3 eulers) => localAngle += eulers.z;

	public void Rotate (Vector3 axis, float angle) => localAngle += axis.z * angle;

	static Vector3 Turn (Vector3 v, float degrees) {
		double radians = degrees * Math.PI / 180, cos = Math.Cos (radians), sin = Math.Sin (radians);
		return new Vector3 ((float) (v.x * cos - v.y * sin), (float) (v.x * sin + v.y * cos), v.z);
	}
}

public class Component : Object {
	public GameObject gameObject;

	public Transform transform => gameObject.transform;
}

public class Collider2D : Component {
	public float radius;
}

public class MonoBehaviour : Component {
	public void StartCoroutine (IEnumerator routine) => Engine.Resume (gameObject, routine);
}

public class WaitForSeconds (float seconds) {
	public float seconds = seconds;
}

public static class Time {
	public static float deltaTime;
}

public static class Input {
	internal static HashSet<KeyCode> held = new (), heldBefore;

	public static bool GetKey (KeyCode key) => held.Contains (key);

	public static bool GetKeyDown (KeyCode key) => GetKey (key) && !heldBefore.Contains (key);
}

public static class GUI {
	public static List<string> labels = new ();

	/// <summary>
	/// Text is only collected in GUI.labels for the current frame, unlike Unity, which draws it on
	/// screen.
	/// </summary>
	public static void Label (Rect position, string text) => labels.Add (text);
}

public static class Application {
	public static int loadedLevel;
	internal static int? levelToLoad;

	public static void LoadLevel (int index) => levelToLoad = index;
}

public static class Engine {
	public static List<GameObject> objects = new ();
	public static Action<int> builder;
	internal static double now;
	static HashSet<(Collider2D, Collider2D)> touching = new ();

	public static void Load (int level) {
		objects.Clear ();
		Application.levelToLoad = null;
		Application.loadedLevel = level;
		builder (level);
	}

	public static void Step (float deltaTime, params KeyCode[] keys) {
		Time.deltaTime = deltaTime;
		now += deltaTime;
		Input.heldBefore = Input.held;
		Input.held = new (keys);
		GUI.labels.Clear ();
		List<GameObject> live = new (objects);
		foreach (GameObject gameObject in live.FindAll (gameObject => !gameObject.started)) {
			gameObject.started = true;
			Send (gameObject, "Start");
		}
		live.ForEach (gameObject => Send (gameObject, "FixedUpdate"));
		HashSet<(Collider2D, Collider2D)> touchingNow = new ();
		foreach (GameObject one in live) {
			foreach (GameObject other in live) {
				Collider2D mine = one.GetComponent<Collider2D> (), its = other.GetComponent<Collider2D> ();
				Vector3 apart = one.transform.position + other.transform.position * -1;
				if (one != other && mine != null && its != null && Math.Sqrt (apart.x * apart.x + apart.y * apart.y) < mine.radius + its.radius) {
					touchingNow.Add ((mine, its));
					if (!touching.Contains ((mine, its))) {
						Send (one, "OnTriggerEnter2D", its);
					}
				}
			}
		}
		touching = touchingNow;
		live.ForEach (gameObject => Send (gameObject, "Update"));
		foreach (GameObject gameObject in live) {
			foreach (IEnumerator routine in new List<IEnumerator> (gameObject.coroutines.Keys)) {
				if (now >= gameObject.coroutines[routine]) {
					Resume (gameObject, routine);
				}
			}
		}
		live.ForEach (gameObject => Send (gameObject, "OnGUI"));
		objects.RemoveAll (gameObject => now >= gameObject.doomedAt);
		if (Application.levelToLoad is int level) {
			Load (level);
		}
	}

	internal static void Resume (GameObject owner, IEnumerator routine) {
		owner.coroutines.Remove (routine);
		if (routine.MoveNext ()) {
			owner.coroutines[routine] = now + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
		}
	}

	static void Send (GameObject gameObject, string message, params object[] arguments) {
		foreach (Component component in gameObject.components) {
			MethodInfo method = component.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke (component, arguments);
			}
		}
	}
}
