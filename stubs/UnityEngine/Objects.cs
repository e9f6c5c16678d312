// Stand-in for the Unity engine (not the engine): objects, components and the scene they live in.
// Nothing is drawn and no sound is heard: renderers, text and sources only hold their state.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// A live copy in the scene, named as the engine names it, with copies of the components.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)");
			copy.transform.localScale = source.transform.localScale;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var component in source.components)
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		// Asked again, a destroy keeps the earliest time.
		public static void Destroy(Object obj, float t)
		{
			float due = Time.time + t;
			if (!Application.destroys.TryGetValue(obj, out float asked) || due < asked)
				Application.destroys[obj] = due;
		}

		public static Object[] FindObjectsOfType(System.Type type) =>
			GameObject.scene.Where(o => o.active).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		public Transform transform { get; } = new Transform();

		// A template stays out of the scene, a prefab that Instantiate copies.
		public GameObject(string name, bool template = false)
		{
			this.name = name;
			if (!template)
				scene.Add(this);
		}

		public void SetActive(bool value) { active = value; }

		public static GameObject Find(string name) => scene.Find(o => o.active && o.name == name);

		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

		public Component GetComponent(System.Type type) => components.Find(type.IsInstanceOfType);

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (var script in components.OfType<MonoBehaviour>().ToArray())
				script.Call(methodName, value);
		}
	}

	// A child's position rides on its parent's; Translate goes along the object's own z turn.
	public class Transform
	{
		Vector3 local;
		public Transform parent;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;

		public Vector3 position
		{
			get => parent == null ? local : parent.position + local;
			set => local = parent == null ? value : value - parent.position;
		}

		public Quaternion rotation
		{
			get => new Quaternion { z = localEulerAngles.z };
			set => localEulerAngles = new Vector3(0, 0, value.z);
		}

		public void Translate(Vector3 v)
		{
			double turn = localEulerAngles.z * System.Math.PI / 180;
			float cos = (float)System.Math.Cos(turn), sin = (float)System.Math.Sin(turn);
			position += new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public GUITexture guiTexture => (GUITexture)gameObject.GetComponent(typeof(GUITexture));
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal void Call(string methodName, params object[] args) =>
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}

	public class Camera : Behaviour
	{
		public float orthographicSize;
	}

	public class Sprite : Object
	{
		public Bounds bounds;
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		// The inset is in pixels around the element's position, which is in viewport units.
		public bool HitTest(Vector3 point)
		{
			float x = transform.position.x * Screen.width + pixelInset.x;
			float y = transform.position.y * Screen.height + pixelInset.y;
			return point.x >= x && point.x < x + pixelInset.width && point.y >= y && point.y < y + pixelInset.height;
		}
	}

	// A box of the object's localScale around its position.
	public class Collider2D : Behaviour
	{
		internal bool Overlaps(Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			Vector3 sa = transform.localScale, sb = other.transform.localScale;
			return System.Math.Abs(a.x - b.x) * 2 < sa.x + sb.x && System.Math.Abs(a.y - b.y) * 2 < sa.y + sb.y;
		}
	}

	public class Collision { }
}
