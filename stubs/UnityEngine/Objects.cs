// Stand-in for the Unity 4 engine (UnityEngine), not the engine: objects, components and messages,
// with the members the game's scripts use. Engine.cs plays the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// A destroyed object counts as null, as in Unity.
		public static implicit operator bool(Object o) {
			return (object)o != null && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b) {
			if (!a || !b) return !a && !b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = ((GameObject)original).Clone(original.name + "(Clone)");
			clone.transform.position = position;
			if (clone.activeInHierarchy) Engine.SetTreeActive(clone, true);
			return clone;
		}

		public static void Destroy(Object obj, float t = 0f) {
			if (obj is GameObject) Engine.Destroy((GameObject)obj, t);
			else obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (activeInHierarchy != was) Engine.SetTreeActive(this, value);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (components.Find(r.requiredComponent.IsInstanceOfType) == null) AddComponent(r.requiredComponent);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) Engine.Wake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		// Calls the method of that name, public or private, on each MonoBehaviour of the object.
		public void SendMessage(string methodName, object value = null) {
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && Engine.Send((MonoBehaviour)c, methodName, value)) received = true;
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) {
			return Engine.objects.Find(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.objects.Find(g => g.tag == tag && g.activeInHierarchy);
		}

		// A copy with copies of the components' fields; a child keeps its own name.
		internal GameObject Clone(string cloneName) {
			GameObject g = new GameObject(cloneName) { tag = tag, layer = layer, active = active };
			g.transform.position = transform.position;
			g.transform.localScale = transform.localScale;
			foreach (Component c in components) {
				if (c is Transform) continue;
				Component copy = c.Copy();
				copy.gameObject = g;
				g.components.Add(copy);
			}
			foreach (Transform child in transform.children) child.gameObject.Clone(child.gameObject.name).transform.parent = g.transform;
			return g;
		}
	}

	public class Component : Object {
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Collider collider { get { return gameObject.collider; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, object value = null) {
			gameObject.SendMessage(methodName, value);
		}

		internal Component Copy() {
			Component c = (Component)MemberwiseClone();
			c.awoken = c.started = false;
			return c;
		}
	}

	// Holds the world position; a child moves with its parent. Rotation and scale do not carry down.
	public class Transform : Component {
		Vector3 worldPosition;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = Vector3.one;

		public Vector3 position {
			get { return worldPosition; }
			set { Move(value - worldPosition); }
		}

		void Move(Vector3 delta) {
			worldPosition += delta;
			foreach (Transform child in children) child.Move(delta);
		}

		public Vector3 right { get { return Vector3.right; } }

		public Transform parent {
			get { return parentTransform; }
			set {
				if ((object)parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if ((object)value != null) value.children.Add(this);
			}
		}

		public Transform FindChild(string name) {
			return children.Find(c => c.gameObject.name == name);
		}
	}

	public class MonoBehaviour : Component {
		public void Invoke(string methodName, float time) {
			Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, due = Engine.now + time });
		}

		public void CancelInvoke(string methodName) {
			Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
		}

		public void StartCoroutine(IEnumerator routine) {
			Engine.Step(new Engine.Pending { target = this, routine = routine });
		}
	}

	public class YieldInstruction {
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction {
	}
}
