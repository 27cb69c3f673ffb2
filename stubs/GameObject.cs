// Stand-in for Unity's GameObject and components: an object holds its components, and each finds its siblings.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject
	{
		internal readonly List<Component> components = new List<Component> ();

		public GameObject ()
		{
			AddComponent<Transform> ();
		}
		public T AddComponent<T> () where T : Component, new ()
		{
			var component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform {
			get { return GetComponent<Transform> (); }
		}
		public Rigidbody rigidbody {
			get { return GetComponent<Rigidbody> (); }
		}
		public Component GetComponent (Type type)
		{
			return gameObject.components.Find (type.IsInstanceOfType);
		}
		public T GetComponent<T> () where T : Component
		{
			return (T) GetComponent (typeof (T));
		}
	}

	public class MonoBehaviour : Component
	{
	}

	// Unity's physics moves the object by this velocity each fixed step; here the host does.
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
	}

	public sealed class AddComponentMenu : Attribute
	{
		/// <summary>
		/// The menu name is dropped here, while Unity lists the script under it in its Add
		/// Component menu.
		/// </summary>
		public AddComponentMenu (string menuName)
		{
		}
	}
}
