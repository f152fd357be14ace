// A plain stand-in of the Unity engine, a host program that is not rebuilt here: only the members
// that the game's scripts and the example call. The example plays the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Base of what a scene holds; true where it exists.
	/// </summary>
	public class Object
	{
		public static implicit operator bool(Object o) => (object)o != null;

		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();

		/// <summary>
		/// The active objects of the scene, and their components, of the given type.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type) => GameObject.scene.Where(go => go.activeSelf)
			.SelectMany(go => go.components.Prepend<Object>(go)).Where(type.IsInstanceOfType).ToArray();
	}

	/// <summary>
	/// A named object of the scene that holds components; a new one joins the scene.
	/// </summary>
	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value) => activeSelf = value;

		/// <summary>
		/// Calls the method of that name that takes nothing, public or not, on each component that has it.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
				component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(component, null);
		}

		public static GameObject Find(string name) => FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().FirstOrDefault(go => go.name == name);

		public static GameObject FindGameObjectWithTag(string tag) => FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().FirstOrDefault(go => go.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Console.WriteLine(message);

		/// <summary>
		/// Runs the routine through at once; its waits take no time.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext())
			{
			}
		}
	}

	/// <summary>
	/// Position and rotation of an object; the rotation is kept as Euler angles in degrees.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 forward => Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z) * new Vector3(0, 0, 1);

		/// <summary>
		/// Adds the angles to the rotation, which is exact for turns about one axis.
		/// </summary>
		public void Rotate(Vector3 eulers) => eulerAngles += eulers;

		public void LookAt(Transform target) => LookAt(target.position);

		/// <summary>
		/// Turns forward towards the point, with no roll.
		/// </summary>
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			eulerAngles = new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0, 1, 0);
		public float magnitude => (float)Math.Sqrt(Dot(this, this));

		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	/// <summary>
	/// A rotation by Euler angles in degrees, turned about z, then x, then y; y is up and z forward.
	/// </summary>
	public struct Quaternion
	{
		float x, y, z;

		public static Quaternion Euler(float x, float y, float z) => new Quaternion { x = x, y = y, z = z };

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Turn(ref v.x, ref v.y, q.z);
			Turn(ref v.y, ref v.z, q.x);
			Turn(ref v.z, ref v.x, q.y);
			return v;
		}

		static void Turn(ref float a, ref float b, float degrees)
		{
			double c = Math.Cos(degrees * Math.PI / 180), s = Math.Sin(degrees * Math.PI / 180);
			(a, b) = ((float)(a * c - b * s), (float)(a * s + b * c));
		}
	}

	public static class Mathf
	{
		public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;

		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

		/// <summary>
		/// Moves an angle towards the target the short way round, as a critically damped spring that
		/// takes about smoothTime, over one frame of Time.deltaTime.
		/// </summary>
		public static float SmoothDampAngle(float current, float target, ref float currentVelocity, float smoothTime)
		{
			double gap = ((target - current) % 360 + 540) % 360 - 180;
			double omega = 2 / smoothTime, t = Time.deltaTime, decay = Math.Exp(-omega * t);
			double push = (currentVelocity - omega * gap) * t;
			currentVelocity = (float)((currentVelocity - omega * push) * decay);
			return (float)(current + gap + (push - gap) * decay);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>
		/// Length of a frame in seconds, a fixed step that the host sets.
		/// </summary>
		public static float deltaTime;
	}

	/// <summary>
	/// The input of one frame, filled in by the host; a key given for a frame is pressed and held in it.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseButtonDown, mouseButton;
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
		public static bool GetMouseButton(int button) => button == 0 && mouseButton;
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
		public static bool GetKey(KeyCode key) => keys.Contains(key);
	}

	public enum KeyCode { LeftArrow, RightArrow, C }

	public class Camera : Behaviour
	{
		public float depth;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	/// <summary>
	/// A picture on the screen, drawn nowhere here; pixelInset is its rectangle in pixels from the bottom left.
	/// </summary>
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		public bool HitTest(Vector3 p) => p.x >= pixelInset.x && p.x < pixelInset.x + pixelInset.width && p.y >= pixelInset.y && p.y < pixelInset.y + pixelInset.height;
	}

	public struct Rect
	{
		public float x, y, width, height;
	}

	/// <summary>
	/// A colour; only clear, with every channel zero, is used.
	/// </summary>
	public struct Color
	{
		public static Color clear => new Color();
	}

	public static class GUI
	{
		public static Color backgroundColor;
	}

	/// <summary>
	/// Saved settings, kept in memory for the run; each one saved is printed.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);
		public static int GetInt(string key) => prefs.TryGetValue(key, out object value) ? (int)value : 0;
		public static string GetString(string key) => prefs.TryGetValue(key, out object value) ? (string)value : "";

		static void Set(string key, object value)
		{
			prefs[key] = value;
			Console.WriteLine("PlayerPrefs " + key + " = " + value);
		}
	}

	/// <summary>
	/// No level files exist here: loading a level prints which one and unloads the current scene's objects.
	/// </summary>
	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Console.WriteLine("LoadLevel " + name);
			GameObject.scene.Clear();
		}

		public static void LoadLevel(int index) => LoadLevel(index.ToString());
	}

	public enum AndroidActivityIndicatorStyle { DontShow }

	/// <summary>
	/// Calls to the device; there is no device here, so they do nothing.
	/// </summary>
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { }
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}
}

namespace UnityEngine.UI
{
	public class InputField : MonoBehaviour
	{
		public string text;
	}

	public class Toggle : MonoBehaviour
	{
		public bool isOn;
	}
}
