// Stand-in for the Unity engine: objects, game objects, components, transforms and scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string object_name = "";
		internal bool destroyed;

		public virtual string name { get { return object_name; } set { object_name = value; } }

		internal virtual bool alive { get { return !destroyed; } }

		/// <summary>False for null and for what has been destroyed.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && o.alive; }

		/// <summary>Copies the whole hierarchy, points fields that referred inside the original at the
		/// copies, and runs Awake on the copy.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, map);
			// Every field a script declares is copied here, private ones included; Unity copies
			// only serialized fields, so there a private field without SerializeField keeps its
			// default in the clone.
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (!copy.asset)
				foreach (var behaviour in map.Values.OfType<MonoBehaviour>().ToList())
					behaviour.Call("Awake");
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name);
			copy.tag = source.tag;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.SetParent(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var component in source.components)
				if (!(component is Transform))
					map[component] = copy.Attach(component.GetType());
			foreach (var child in source.transform.children)
				CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					field.SetValue(to, Remap(field.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object inside))
				return inside;
			// Lists and dictionaries are copied, so no two objects share one.
			if (value != null && value.GetType().IsGenericType && value is System.Collections.ICollection)
				return Activator.CreateInstance(value.GetType(), value);
			return value;
		}

		/// <summary>Removes the object at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		/// <summary>Removes the object once t seconds have passed; the earliest call wins.</summary>
		public static void Destroy(Object obj, float t)
		{
			// A component passed here takes its whole game object with it, unlike Unity, where
			// Destroy on a component removes only that component.
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			float when = Time.time + t;
			if (!Engine.doomed.TryGetValue(go, out float before) || when < before)
				Engine.doomed[go] = when;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		/// <summary>Prefabs and shared assets: not in the scene, not updated, not found.</summary>
		internal readonly bool asset;

		public GameObject(string name)
		{
			this.name = name;
			asset = Engine.making_assets;
			Attach(typeof(Transform));
			if (!asset)
				Engine.scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Light light { get { return GetComponent<Light>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(c => need.type.IsInstanceOfType(c)))
					AddComponent(need.type);
			Component component = Attach(type);
			if (!asset && component is MonoBehaviour behaviour)
				behaviour.Call("Awake");
			return component;
		}

		internal Component Attach(Type type)
		{
			var component = (Component)Activator.CreateInstance(type, true);
			component.owner = this;
			components.Add(component);
			return component;
		}

		/// <summary>A scene object by name, then down its children by the rest of the path "a/b".</summary>
		public static GameObject Find(string path)
		{
			string[] names = path.Split('/');
			GameObject found = Engine.scene.FirstOrDefault(go => go.name == names[0]);
			for (int i = 1; found != null && i < names.Length; i++)
				found = found.transform.children.Select(c => c.gameObject).FirstOrDefault(go => go.name == names[i]);
			return found;
		}

		public static GameObject FindWithTag(string tag)
		{
			// An undefined tag gives null here, unlike Unity, which throws for a tag that is not
			// defined.
			return Engine.scene.FirstOrDefault(go => go.tag == tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		internal override bool alive { get { return owner.alive; } }
		public Light light { get { return owner.light; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Animation animation { get { return owner.animation; } }

		public T GetComponent<T>() where T : class
		{
			return owner.GetComponent<T>();
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		readonly Dictionary<string, Delegate> messages = new Dictionary<string, Delegate>();

		/// <summary>Runs the routine up to its first yield, then once a frame.</summary>
		public void StartCoroutine(System.Collections.IEnumerator routine)
		{
			// Nothing is returned here, while Unity's StartCoroutine returns a Coroutine.
			if (routine.MoveNext())
				Engine.routines.Add((this, routine));
		}

		/// <summary>Runs the script's method of that name, public or private, if it has one.</summary>
		internal void Call(string method, Collider other = null)
		{
			if (!messages.TryGetValue(method, out Delegate message)) {
				MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (info != null)
					message = info.GetParameters().Length == 0
						? Delegate.CreateDelegate(typeof(Action), this, info)
						: Delegate.CreateDelegate(typeof(Action<Collider>), this, info);
				messages[method] = message;
			}
			if (message is Action action) action();
			else if (message is Action<Collider> withOther) withOther(other);
		}
	}

	public class Transform : Component
	{
		Transform parent_;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent {
			get { return parent_; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParent(Transform value)
		{
			if (parent_ != null) parent_.children.Remove(this);
			parent_ = value;
			if (value != null) value.children.Add(this);
		}

		public Vector3 lossyScale { get { return parent_ == null ? localScale : Vector3.Scale(parent_.lossyScale, localScale); } }

		public Vector3 position {
			get { return parent_ == null ? localPosition : parent_.position + parent_.rotation * Vector3.Scale(parent_.lossyScale, localPosition); }
			set {
				if (parent_ == null) { localPosition = value; return; }
				Vector3 local = Quaternion.Inverse(parent_.rotation) * (value - parent_.position);
				Vector3 s = parent_.lossyScale;
				localPosition = new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
			}
		}

		public Quaternion rotation {
			get { return parent_ == null ? localRotation : parent_.rotation * localRotation; }
			set { localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>Moves by v in the object's own axes.</summary>
		public void Translate(Vector3 v)
		{
			position = position + rotation * v;
		}

		public void LookAt(Vector3 point)
		{
			Vector3 look = point - position;
			if (look.magnitude > 1e-6f)
				rotation = Quaternion.LookRotation(look, Vector3.up);
		}
	}
}
