// Stand-in for the Unity engine: objects, game objects, components, transforms and behaviours.
// Only the members that src/ and example/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name = string.Empty;
		internal bool destroyed;

		// False when null or destroyed, as the engine's objects are.
		public static implicit operator bool(Object o) { return o != null && !o.Gone; }
		internal virtual bool Gone { get { return destroyed; } }

		public static void Destroy(Object o) { Engine.ToDestroy(o); }
		public static void DestroyImmediate(Object o) { Engine.DestroyNow(o); }
		public static void DontDestroyOnLoad(Object o) { if (o is GameObject g) g.kept = true; }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool kept, isActive = true;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool active
		{
			get { return isActive; }
			set { isActive = value; }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour m) Engine.Added(m);
			return c;
		}

		public Component GetComponent(Type t) { return components.FirstOrDefault(t.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type t) { return components.Where(t.IsInstanceOfType).ToArray(); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		// Only active objects are found.
		public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(g => g.name == name); }
		public static GameObject FindWithTag(string tag) { return Engine.Live().FirstOrDefault(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		internal override bool Gone { get { return destroyed || gameObject.destroyed; } }

		public Component GetComponent(Type t) { return gameObject.GetComponent(t); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component[] GetComponents(Type t) { return gameObject.GetComponents(t); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public sealed class Transform : Component, IEnumerable
	{
		Vector3 pos;
		Transform par;
		internal readonly List<Transform> children = new List<Transform>();
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// World position; moving a transform moves its children by the same amount.
		public Vector3 position
		{
			get { return pos; }
			// Only position passes down to children; a parent's rotation and localScale leave its
			// children alone, unlike Unity.
			set
			{
				Vector3 d = value - pos;
				pos = value;
				foreach (var c in children) c.position = c.position + d;
			}
		}

		public Transform parent
		{
			get { return par; }
			set { par?.children.Remove(this); par = value; value?.children.Add(this); }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public void LookAt(Transform target)
		{
			if (target) rotation = Quaternion.LookRotation(target.position - position);
		}

		public void Rotate(Vector3 degrees) { rotation = rotation * Quaternion.Euler(degrees.x, degrees.y, degrees.z); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string method, float seconds) { Engine.Schedule(this, method, seconds); }
		public void CancelInvoke(string method) { Engine.invokes.RemoveAll(i => i.target == this && i.method == method); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			// A yield other than WaitForSeconds wakes at the current gameTime, so a coroutine
			// started in Start or Update resumes later in that same frame once time has advanced,
			// unlike Unity, which waits for the next frame.
			Engine.Resume(c);
			if (!c.done) Engine.coroutines.Add(c);
			return c;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double wakeAt;
		internal bool done;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
