// Stand-in for the Unity engine, not the engine: frames, scene objects, input, GUI, math, scenes
// and saved settings in memory; only what the game and its start call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

internal static class Engine
{
	internal class Invoke { public MonoBehaviour target; public string method; public float next, rate; }
	internal static List<Invoke> invokes = new();
	internal static List<GameObject> destroyed = new();
	internal static int scene, pendingScene = -1;
	static Action<int> build;

	// A fresh launch: nothing saved, no finger down, then scene 0.
	internal static void Boot(Action<int> sceneBuilder)
	{
		PlayerPrefs.values.Clear();
		Input.touches.Clear();
		build = sceneBuilder;
		Load(0);
	}

	static void Load(int index)
	{
		GameObject.scene.Clear();
		invokes.Clear();
		GUI.drawn.Clear();
		scene = index;
		build(index);
	}

	static List<MonoBehaviour> Live() =>
		GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

	static void Send(string message) => Live().ForEach(b => { if (b.started && b.enabled) b.Call(message); });

	internal static void Frame()
	{
		List<MonoBehaviour> fresh = Live().Where(b => !b.started).ToList();
		fresh.ForEach(b => b.Call("Awake"));
		fresh.ForEach(b => { b.started = true; b.Call("Start"); });
		foreach (Invoke due in invokes.ToList())
			if (invokes.Contains(due) && Time.time >= due.next - 0.0001f)
			{
				due.next += due.rate;
				due.target.Call(due.method);
			}
		Send("Update");
		GUI.drawn.Clear();
		Send("OnGUI");
		GameObject.scene.RemoveAll(destroyed.Contains);
		invokes.RemoveAll(i => destroyed.Contains(i.target.gameObject));
		destroyed.Clear();
		Time.frameCount++;
		Input.keysDown.Clear();
		Input.buttons.Clear();
		Input.click = null;
		Input.touches.RemoveAll(t => t.phase == TouchPhase.Ended);
		Input.touches.ForEach(t => t.phase = TouchPhase.Stationary);
		if (pendingScene >= 0) Load(pendingScene);
		pendingScene = -1;
	}
}

public static class Time
{
	public static int frameCount;
	/// <summary>
	/// Fixed at a sixtieth of a second, so time is frameCount / 60; Unity's deltaTime is the
	/// measured length of the last frame.
	/// </summary>
	public static float deltaTime => 1f / 60;
	public static float time => frameCount * deltaTime;
}

public enum KeyCode { Escape }
public enum TouchPhase { Began, Moved, Stationary, Ended }

public class Touch { public int fingerId; public Vector2 position; public TouchPhase phase; }

public static class Input
{
	internal static HashSet<KeyCode> keysDown = new();
	internal static HashSet<string> buttons = new();
	internal static readonly List<Touch> touches = new();
	internal static Vector2? click;
	public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
	public static int touchCount => touches.Count;
	public static Touch GetTouch(int index) => touches[index];
}

public static class Screen
{
	/// <summary>
	/// Always 800 by 480 here, while Unity reports the real window or display size.
	/// </summary>
	public static int width => 800;
	public static int height => 480;
	public static bool lockCursor;
}

public static class Application
{
	internal static bool quit;
	public static int targetFrameRate;
	public static void LoadLevel(int index) => Engine.pendingScene = index;
	/// <summary>
	/// Prints the link rather than opening it as Unity does.
	/// </summary>
	public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL " + url);

	/// <summary>
	/// Only prints and sets the flag that ends Main's loop; Unity's Quit closes the player.
	/// </summary>
	public static void Quit()
	{
		Console.WriteLine("Application.Quit");
		quit = true;
	}
}

public static class PlayerPrefs
{
	internal static Dictionary<string, int> values = new();
	public static int GetInt(string key, int defaultValue) => values.GetValueOrDefault(key, defaultValue);
	public static void SetInt(string key, int value) => values[key] = value;
	/// <summary>
	/// Does nothing, as values live only in memory and Boot clears them; Unity's Save writes them
	/// to disk.
	/// </summary>
	public static void Save() { }
}

public enum AndroidActivityIndicatorStyle { Large }

public static class Handheld
{
	public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
	public static void StartActivityIndicator() => Console.WriteLine("Handheld.StartActivityIndicator");
}

// Notes what it draws for `show`; the first button drawn under this frame's click takes it.
public static class GUI
{
	internal static List<string> drawn = new();

	public static bool Button(Rect position, string text, GUIStyle style)
	{
		drawn.Add($"button {style.name}{text} {position}");
		if (Input.click == null || !position.Contains(Input.click.Value)) return false;
		Input.click = null;
		return true;
	}

	public static void DrawTexture(Rect position, Texture image) => drawn.Add($"texture {image.name} {position}");
}

public class GUIStyle { public string name; }
public class GUISkin : Object { public GUIStyle[] customStyles; }
public class Texture : Object { }
public class Texture2D : Texture { }
public class AnimationClip : Object { }

public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

public class Object
{
	public string name;

	// Clones a GameObject with its components into the scene.
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		GameObject source = (GameObject)original, clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
		foreach (Component component in source.components.Skip(1))
		{
			Component copy = (Component)component.MemberwiseClone();
			copy.gameObject = clone;
			clone.components.Add(copy);
		}
		clone.transform.position = position;
		clone.transform.rotation = rotation;
		return clone;
	}

	// The object leaves the scene at the frame's end.
	public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);
}

public class GameObject : Object
{
	internal static List<GameObject> scene = new();
	internal List<Component> components = new();
	public string tag = "Untagged";
	public bool activeSelf { get; private set; } = true;
	public Transform transform { get; }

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

	public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
	public void SetActive(bool value) => activeSelf = value;
	public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeSelf && g.name == name);
	public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.activeSelf && g.tag == tag).ToArray();
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Transform : Component
{
	public Vector3 position;
	public Quaternion rotation;
	public Vector3 eulerAngles => rotation.eulerAngles;
	public Vector3 forward => rotation * new Vector3(0, 0, 1);
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour
{
	internal bool started;
	public static void print(object message) => Console.WriteLine(message);

	public void InvokeRepeating(string methodName, float time, float repeatRate) =>
		Engine.invokes.Add(new Engine.Invoke { target = this, method = methodName, next = Time.time + time, rate = repeatRate });

	public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);

	internal void Call(string method) =>
		GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class Camera : Behaviour { public float fieldOfView = 60; }

public class Animation : Behaviour
{
	public AnimationClip clip;
	/// <summary>
	/// Does nothing here; Unity's Play plays the clip.
	/// </summary>
	public void Play() { }
}

public class SphereCollider : Component { public float radius = 0.5f; }
public struct RaycastHit { public Transform transform; }

public static class Physics
{
	// The nearest sphere that the ray (a unit direction) passes through.
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
	{
		hitInfo = default;
		float nearest = float.MaxValue;
		foreach (GameObject g in GameObject.scene.Where(g => g.activeSelf))
		{
			// Only SphereColliders are hit here; Unity's raycast hits any collider.
			SphereCollider sphere = g.GetComponent<SphereCollider>();
			Vector3 to = g.transform.position - origin;
			float along = Vector3.Dot(to, direction);
			if (sphere == null || along < 0 || along >= nearest || (to - direction * along).magnitude > sphere.radius) continue;
			nearest = along;
			hitInfo.transform = g.transform;
		}
		return hitInfo.transform != null;
	}
}

public struct Vector2
{
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero => new();
	public float magnitude => (float)Math.Sqrt(x * x + y * y);
	public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
	public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
	public static Vector2 operator /(Vector2 a, float d) => new(a.x / d, a.y / d);
}

public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public float magnitude => (float)Math.Sqrt(Dot(this, this));
	public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
	{
		float distance = Distance(current, target);
		return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
	}
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
	public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
}

// Holds Euler angles in degrees: a rotation turns by x (pitch), then by y (yaw); z is not used.
public struct Quaternion
{
	/// <summary>
	/// Angles come back as stored, so a pitch of -2 stays -2, while Unity's eulerAngles puts each
	/// in 0 to 360 and gives 358.
	/// </summary>
	public Vector3 eulerAngles;
	public static Quaternion identity => new();
	public static Quaternion Euler(float x, float y, float z) => new() { eulerAngles = new Vector3(x, y, z) };
	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		float pitch = q.eulerAngles.x * Mathf.Deg2Rad, yaw = q.eulerAngles.y * Mathf.Deg2Rad;
		float y = v.y * Mathf.Cos(pitch) - v.z * Mathf.Sin(pitch), z = v.y * Mathf.Sin(pitch) + v.z * Mathf.Cos(pitch);
		return new Vector3(v.x * Mathf.Cos(yaw) + z * Mathf.Sin(yaw), y, z * Mathf.Cos(yaw) - v.x * Mathf.Sin(yaw));
	}
}

public static class Mathf
{
	public const float Deg2Rad = (float)Math.PI / 180, Rad2Deg = 180 / (float)Math.PI;
	public static float Sin(float f) => (float)Math.Sin(f);
	public static float Cos(float f) => (float)Math.Cos(f);
	public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
	public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	public static float Max(float a, float b) => Math.Max(a, b);
	public static int Min(int a, int b) => Math.Min(a, b);
}

public struct Rect
{
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	public override string ToString() => $"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})";
}

public static class Random
{
	static readonly System.Random generator = new System.Random();
	public static int Range(int min, int max) => generator.Next(min, max);
}
