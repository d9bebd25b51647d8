// Stand-in for the Unity engine: objects, components, the hierarchy and the messages that run the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only null is false here; Unity also treats destroyed objects as false.
		/// </summary>
		public static implicit operator bool(Object o) => o is not null;

		// Copia el objeto con sus hijos y los valores de sus componentes, en la raiz de la escena
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = original.Clone(null);
			clone.name += "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			if (clone.activeSelf)
			{
				clone.Activate(true);
			}
			return clone;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			SceneManager.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// The name is matched exactly; Unity's Find also reads a name containing '/' as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => SceneManager.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		// Para la escena que arma el start: no envia mensajes, llegan al cargar la escena
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		Component AddComponent(Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!components.Any(require.type.IsInstanceOfType))
				{
					AddComponent(require.type);
				}
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			foreach (FieldInfo field in type.GetFields().Where(f => f.FieldType.IsGenericType && f.GetValue(component) == null))
			{
				field.SetValue(component, Activator.CreateInstance(field.FieldType)); // las listas vacias que deja el Inspector
			}
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// This object is checked even when inactive; Unity by default returns only components on
		/// active objects.
		/// </summary>
		public T GetComponentInChildren<T>() => Tree().Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

		// Este objeto y los hijos activos, en orden
		IEnumerable<GameObject> Tree() => transform.Cast<Transform>().Where(t => t.gameObject.active).SelectMany(t => t.gameObject.Tree()).Prepend(this);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
			{
				Activate(!was);
			}
		}

		internal void Activate(bool on)
		{
			foreach (MonoBehaviour behaviour in Tree().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
			{
				behaviour.Enable(on);
			}
		}

		// Lo que hace un boton o un slider de la UI
		public void SendMessage(string methodName, object value = null)
		{
			int parameters = value == null ? 0 : 1;
			var receivers = components.OfType<MonoBehaviour>().SelectMany(c => c.GetType().GetMethods(MonoBehaviour.Any).Where(m => m.Name == methodName && m.GetParameters().Length == parameters)
				.Select(m => (c, m))).ToList();
			if (receivers.Count == 0)
			{
				Debug.Log($"SendMessage {methodName} has no receiver!");
			}
			foreach (var (component, method) in receivers)
			{
				// The command's text is converted to the parameter type with ChangeType; Unity
				// passes the value unchanged.
				object[] arguments = value == null ? null : new[] { Convert.ChangeType(value, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
				method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new(name) { tag = tag, active = active };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.components.AddRange(components.Skip(1).Select(c => c.CloneTo(copy)));
			foreach (Transform child in transform)
			{
				child.gameObject.Clone(copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component CloneTo(GameObject owner)
		{
			// A shallow copy: lists and references still point at the original's objects, whereas
			// Unity's Instantiate copies serialized lists and redirects references within the
			// copied hierarchy.
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform _parent;
		readonly List<Transform> children = new();

		// Al cambiar de padre conserva su posicion y rotacion en el mundo
		public Transform parent
		{
			get => _parent;
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				_parent?.children.Remove(this);
				_parent = value;
				_parent?.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			get => _parent ? _parent.position + _parent.rotation * localPosition : localPosition;
			set => localPosition = _parent ? Quaternion.Inverse(_parent.rotation) * (value - _parent.position) : value;
		}

		public Quaternion rotation
		{
			get => _parent ? _parent.rotation * localRotation : localRotation;
			set => localRotation = _parent ? Quaternion.Inverse(_parent.rotation) * value : value;
		}

		public Vector3 forward => rotation * new Vector3(0, 0, 1);
		public Vector3 right => rotation * new Vector3(1, 0, 0);
		public Vector3 up => rotation * new Vector3(0, 1, 0);
		public int childCount => children.Count;

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
	}

	public class RectTransform : Component
	{
		public Vector2 sizeDelta;
	}

	public class MonoBehaviour : Component
	{
		internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		// Los mensajes se buscan por nombre, como hace el motor
		internal void Send(string message) => GetType().GetMethod(message, Any, Type.EmptyTypes)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);

		internal void Enable(bool on)
		{
			if (!on)
			{
				Send("OnDisable");
				SceneManager.coroutines.RemoveAll(c => c.owner == this);
				return;
			}
			if (!awoken)
			{
				awoken = true;
				Send("Awake");
			}
			Send("OnEnable");
		}

		public void StartCoroutine(IEnumerator routine) => SceneManager.Resume(new Coroutine { owner = this, routine = routine });
	}

	internal class Coroutine
	{
		public MonoBehaviour owner;
		public IEnumerator routine;
		public float due;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) => this.type = type;
	}

	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}
