// Stand-in for the Unity engine (not the engine): objects, components and the members the game's
// scripts call. No physics, rendering or audio.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		internal virtual bool alive => true;

		public static implicit operator bool(Object o) => o is not null && o.alive;

		public static Object Instantiate(Object original) => Host.Copy(original, null, Quaternion.identity);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Copy(original, position, rotation);

		public static void Destroy(Object obj)
		{
			if (obj) Host.doomed.Add(obj);
		}

		public static void Destroy(Object obj, float t) => Host.delayed.Add((obj, Host.clock + t));

		public static void DontDestroyOnLoad(Object obj) => Host.Owner(obj).kept = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.scene.Add(this);
		}

		internal override bool alive => !destroyed;

		public GUITexture guiTexture => GetComponent<GUITexture>();

		public Renderer renderer => GetComponent<Renderer>();

		/// <summary>Host control: what the inspector's Add Component does.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public static GameObject Find(string name) => Host.scene.FirstOrDefault(g => g && g.name == name);

		public static GameObject FindWithTag(string tag) => Host.scene.FirstOrDefault(g => g && g.tag == tag);

		/// <summary>Host control: delivers a message (physics and pointer events) to this object's scripts.</summary>
		public void SendMessage(string message, object arg = null)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
			{
				Host.Call(script, message, arg);
			}
		}
	}

	public class Component : Object
	{
		internal bool destroyed;

		public GameObject gameObject { get; internal set; }

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		internal override bool alive => !destroyed && gameObject;

		public Transform transform => gameObject.transform;

		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public Collider collider => GetComponent<Collider>();

		public AudioSource audio => GetComponent<AudioSource>();

		public Renderer renderer => GetComponent<Renderer>();

		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal Component CloneFor(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			if (copy is MonoBehaviour script) script.awoken = script.started = false;
			owner.components.Add(copy);
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) => Host.Run(this, routine);

		public Coroutine StartCoroutine_Auto(IEnumerator routine) => Host.Run(this, routine);

		public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Host.clock + time));

		public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(i => i.script == this && i.method == methodName);
	}

	/// <summary>Local and world values are one: a child's position is its own.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		/// <summary>Host control: marks this object a child, copied with its parent.</summary>
		public Transform parent;

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }

		public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }

		public Quaternion localRotation { get => rotation; set => rotation = value; }

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play() => isPlaying = true;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Texture : Object
	{
		public Texture(string name) => this.name = name;
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name) : base(name) { }
	}

	public class GUISkin : Object
	{
	}
}
