// Stand-in for Unity's engine (UnityEngine): game objects, components and transforms as plain objects
// holding real state. No rendering, physics or art; only the members OdinMounts and its library
// replacements call, and what the host side needs to run them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's Object, this class does not overload ==, so a destroyed object still compares
	/// unequal to null.
	/// </summary>
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Clones the object and its children, as Unity does: public fields are copied, references
		/// inside the cloned tree point at the clones, serializable classes are copied deep, delegates
		/// are not. Then every component wakes.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null)
		{
			var map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(original, map);
			clone.name = original.name + "(Clone)";
			if (parent != null)
			{
				clone.transform.SetParent(parent);
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
			{
				foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					if (!field.IsNotSerialized && !field.IsInitOnly && !typeof(Delegate).IsAssignableFrom(field.FieldType))
					{
						field.SetValue(pair.Value, CopyValue(field.GetValue(pair.Key), map));
					}
				}
			}
			Host.Wake(clone);
			return clone;
		}

		public static void Destroy(Object obj)
		{
			// Only a GameObject is handled, and it goes at once. A component passed here stays
			// attached, whereas Unity removes the component and destroys at the end of the frame.
			if (obj is GameObject gameObject)
			{
				Host.Unwake(gameObject);
				gameObject.transform.SetParent(null);
			}
		}

		/// <summary>
		/// Includes components on inactive objects, which Unity's FindObjectsOfType leaves out by
		/// default.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object
			=> Host.LiveObjects().SelectMany(go => go.m_components).OfType<T>().ToArray();

		private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name);
			copy.SetActive(source.activeSelf);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.rotation = source.transform.rotation;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component component in source.m_components)
			{
				var clone = (Component)Activator.CreateInstance(component.GetType(), true);
				clone.gameObject = copy;
				copy.m_components.Add(clone);
				map[component] = clone;
			}
			foreach (Transform child in source.transform.m_children.ToList())
			{
				CloneTree(child.gameObject, map).transform.SetParent(copy.transform);
			}
			return copy;
		}

		private static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			switch (value)
			{
				case null:
				case string _:
					return value;
				case Object obj:
					return map.TryGetValue(obj, out Object mapped) ? mapped : obj;
				case Array array:
					Array arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
					for (int i = 0; i < array.Length; i++)
					{
						arrayCopy.SetValue(CopyValue(array.GetValue(i), map), i);
					}
					return arrayCopy;
				case IList list when value.GetType().IsGenericType:
					var listCopy = (IList)Activator.CreateInstance(value.GetType());
					foreach (object item in list)
					{
						listCopy.Add(CopyValue(item, map));
					}
					return listCopy;
			}
			Type type = value.GetType();
			if (!type.IsClass || !type.IsSerializable)
			{
				return value;
			}
			object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(value, null);
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => !f.IsNotSerialized))
			{
				field.SetValue(copy, CopyValue(field.GetValue(value), map));
			}
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_live;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
		}

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public static GameObject Find(string name) => Host.LiveObjects().LastOrDefault(go => go.name == name && go.activeSelf);

		public void SetActive(bool value) => activeSelf = value;

		public T GetComponent<T>() => m_components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// As in Unity, a component added to a woken object wakes at once; one added to a prefab
		/// wakes in each clone.
		/// </summary>
		public T AddComponent<T>() where T : Component
		{
			var component = (T)Activator.CreateInstance(typeof(T), true);
			component.gameObject = this;
			m_components.Add(component);
			if (m_live)
			{
				Host.Call(component, "Awake");
			}
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public override string name
		{
			get => gameObject.name;
			set => gameObject.name = value;
		}

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInChildren<T>()
		{
			T own = GetComponent<T>();
			// Searches inactive children too, whereas Unity's GetComponentInChildren skips them by
			// default.
			return own != null ? own : transform.m_children.Select(child => child.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform node = transform; node != null; node = node.parent)
			{
				T component = node.gameObject.GetComponent<T>();
				if (component != null)
				{
					return component;
				}
			}
			return default;
		}
	}

	public class MonoBehaviour : Component
	{
		public void InvokeRepeating(string methodName, float time, float repeatRate)
			=> Host.Schedule(this, methodName, time, repeatRate);

		// The stand-in runs no coroutines, so there are none to stop.
		public void StopAllCoroutines()
		{
		}
	}

	/// <summary>
	/// Positions are kept relative to the parent; rotations are not composed (no physics here).
	/// </summary>
	public class Transform : Component
	{
		internal readonly List<Transform> m_children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent { get; private set; }

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Vector3 eulerAngles => rotation.eulerAngles;

		/// <summary>
		/// Keeps localPosition, so the world position shifts with the new parent, whereas Unity's
		/// SetParent keeps the world position.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			parent?.m_children.Remove(this);
			parent = newParent;
			newParent?.m_children.Add(this);
		}
	}

	public class Animator : MonoBehaviour
	{
		private readonly Dictionary<string, bool> m_bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => m_bools[name] = value;
		public bool GetBool(string name) => m_bools.TryGetValue(name, out bool value) && value;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The required type is ignored, so adding a component here does not also add the one it
		/// requires, as Unity does.
		/// </summary>
		public RequireComponent(Type requiredComponent)
		{
		}
	}
}
