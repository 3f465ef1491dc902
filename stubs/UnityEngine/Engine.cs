// Stand-in for the Unity engine: the members the game's scripts call, and the host's part
// (scenes built by a loader, a fixed-step player loop). No rendering, no physics, no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	/// <summary>
	/// Removes the object from the scene and detaches it from its parent straight away. Unity
	/// instead destroys at the end of the frame. A component passed in is left untouched here,
	/// where Unity would remove it.
	/// </summary>
	public static void Destroy (Object obj)
	{
		if (obj is GameObject g) {
			GameObject.scene.Remove (g);
			g.transform.parent = null;
		}
	}
}

public enum PrimitiveType { Cube }

public class GameObject : Object
{
	internal static readonly List<GameObject> scene = new List<GameObject> ();
	readonly List<Component> components = new List<Component> ();
	public string name;
	public Transform transform { get; }

	public GameObject (string name)
	{
		this.name = name;
		transform = AddComponent<Transform> ();
		scene.Add (this);
	}

	public T AddComponent<T> () where T : Component, new ()
	{
		var component = new T { gameObject = this };
		components.Add (component);
		return component;
	}

	public T GetComponent<T> () => GetComponents<T> ().FirstOrDefault ();
	public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();
	/// <summary>
	/// Matches names across all objects in the scene, whereas Unity's Find skips inactive ones.
	/// </summary>
	public static GameObject Find (string name) => scene.Find (g => g.name == name);

	public static GameObject CreatePrimitive (PrimitiveType type)
	{
		var g = new GameObject (type.ToString ());
		g.AddComponent<Renderer> ();
		return g;
	}
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public T GetComponent<T> () => gameObject.GetComponent<T> ();
	public T[] GetComponents<T> () => gameObject.GetComponents<T> ();
}

public class MonoBehaviour : Component
{
	internal bool started;
}

public class Transform : Component, IEnumerable
{
	readonly List<Transform> children = new List<Transform> ();
	Transform parentTransform;
	public Vector3 position, eulerAngles, localScale;

	public Transform parent {
		get => parentTransform;
		set {
			parentTransform?.children.Remove (this);
			parentTransform = value;
			value?.children.Add (this);
		}
	}

	public IEnumerator GetEnumerator () => children.ToArray ().GetEnumerator ();

	/// <summary>
	/// Adds the angles to each Euler component and wraps each into 0 to 360. Unity's Rotate
	/// composes rotations in local space, which differs once more than one axis turns.
	/// </summary>
	public void Rotate (Vector3 angles) => eulerAngles = Wrap (eulerAngles + angles);

	public void LookAt (Vector3 target)
	{
		var d = target - position;
		eulerAngles = Wrap (new Vector3 (-MathF.Asin (d.y / d.magnitude), MathF.Atan2 (d.x, d.z), 0) * (1 / Mathf.Deg2Rad));
	}

	static Vector3 Wrap (Vector3 v) => new Vector3 (Wrap (v.x), Wrap (v.y), Wrap (v.z));
	static float Wrap (float angle) => (angle % 360 + 360) % 360;
}

public struct Vector3
{
	public float x, y, z;

	public Vector3 (float x, float y, float z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
	public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
	public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
	public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp (t, 0, 1);
}

public struct Color
{
	public float r, g, b, a;

	public Color (float r, float g, float b, float a)
	{
		this.r = r;
		this.g = g;
		this.b = b;
		this.a = a;
	}
}

public struct Color32
{
	public byte r, g, b, a;

	public Color32 (byte r, byte g, byte b, byte a)
	{
		this.r = r;
		this.g = g;
		this.b = b;
		this.a = a;
	}

	public static Color32 Lerp (Color32 a, Color32 b, float t)
	{
		t = Math.Clamp (t, 0, 1);
		return new Color32 (Lerp (a.r, b.r, t), Lerp (a.g, b.g, t), Lerp (a.b, b.b, t), Lerp (a.a, b.a, t));
	}

	static byte Lerp (byte a, byte b, float t) => (byte)(a + (b - a) * t);

	public static implicit operator Color (Color32 c) => new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
}

public class Material
{
	public Color color;
}

public class Renderer : Component
{
	public Material material = new Material ();
}

public class AudioSource : Component
{
	float? playedAt;
	public bool loop;
	public float time => playedAt == null ? 0 : Time.time - playedAt.Value;
	public void Play () => playedAt = Time.time;
	public void Stop () => playedAt = null;
}

public static class Mathf
{
	public const float Deg2Rad = MathF.PI / 180;
	public static float Sin (float f) => MathF.Sin (f);
	public static float Cos (float f) => MathF.Cos (f);
	public static int RoundToInt (float f) => (int)MathF.Round (f);
}

public static class Random
{
	static readonly System.Random random = new System.Random ();
	public static int Range (int min, int max) => random.Next (min, max);
	/// <summary>
	/// Never returns max, since NextDouble stays below 1; Unity's float Range can return max.
	/// </summary>
	public static float Range (float min, float max) => min + (float)random.NextDouble () * (max - min);
}

public static class Input
{
	// set by the host
	public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
	public static float GetAxis (string axisName) => axes.GetValueOrDefault (axisName);
}

public static class Time
{
	public static float time { get; internal set; }
	public static float deltaTime { get; internal set; }
	public const float fixedDeltaTime = 0.02f;
}

public static class Debug
{
	public static void Log (object message) => Console.WriteLine (message);
}

public static class Application
{
	static string levelToLoad;
	static float fixedTime;
	// the host's: builds the named scene
	public static Action<string> loader;
	public static string loadedLevelName { get; private set; }
	public static bool isPlaying { get; private set; } = true;

	public static void LoadLevel (string name) => levelToLoad = name;
	public static void Quit () => isPlaying = false;

	// One frame of the player loop, after the fixed steps due by its start; a level asked for during it is loaded at its end.
	public static void Step (float frame = Time.fixedDeltaTime)
	{
		var behaviours = GameObject.scene.SelectMany (g => g.GetComponents<MonoBehaviour> ()).ToArray ();
		foreach (var b in behaviours) {
			if (!b.started)
				Call (b, "Start");
			b.started = true;
		}
		Time.deltaTime = Time.fixedDeltaTime;
		for (; fixedTime < Time.time + Time.fixedDeltaTime / 2; fixedTime += Time.fixedDeltaTime)
			foreach (var b in behaviours)
				Call (b, "FixedUpdate");
		Time.deltaTime = frame;
		foreach (var b in behaviours)
			Call (b, "Update");
		Time.time += frame;
		if (levelToLoad == null)
			return;
		GameObject.scene.Clear ();
		loadedLevelName = levelToLoad;
		levelToLoad = null;
		loader (loadedLevelName);
	}

	static void Call (MonoBehaviour b, string method) =>
		b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (b, null);
}
