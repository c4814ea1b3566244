// Stand-in for the Unity engine: objects, components and messages, as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		int id = ++lastId;
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool alive { get { return !destroyed; } }

		public int GetInstanceID() { return id; }

		internal Object Copy()
		{
			Object copy = (Object) MemberwiseClone();
			copy.id = ++lastId;
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here, whereas Unity also clones a component's object
			// and returns the copied component.
			GameObject source = (GameObject) original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.layer = source.layer;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in source.components)
			{
				Component clone = (Component) component.Copy();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour)
					behaviour.started = false;
				copy.components.Add(clone);
			}
			copy.Send("Awake");
			return copy;
		}

		/// <summary>The scene's components of that type.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject obj in Player.scene)
				if (obj)
					found.AddRange(obj.GetComponents(type));
			return found.ToArray();
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			Player.destroys.Add(obj);
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object obj) { return !ReferenceEquals(obj, null) && obj.alive; }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public int layer;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			// The transform is not in the component list, so GetComponent(typeof(Transform)) gives
			// null, unlike Unity.
			transform = new Transform();
			transform.gameObject = this;
			Player.scene.Add(this);
		}

		public Renderer renderer { get { return (Renderer) GetComponent(typeof(Renderer)); } }

		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake is called here, unlike Unity, which calls a new MonoBehaviour's Awake
			// inside AddComponent; scene loads send Awake afterwards.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
				if (type.IsInstanceOfType(component))
					return component;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component component in components)
				if (component.GetType().Name == type)
					return component;
			return null;
		}

		public Component[] GetComponents(Type type)
		{
			return components.FindAll(c => type.IsInstanceOfType(c)).ToArray();
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject obj in Player.scene)
				if (obj && obj.name == name)
					return obj;
			return null;
		}

		public void SendMessage(string methodName) { Send(methodName, null, false, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, object value) { Send(methodName, value, true, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, object value, SendMessageOptions options) { Send(methodName, value, true, options); }

		/// <summary>
		/// Calls every method of that name, public or not, on each behaviour: parameterless ones, and
		/// with a value those whose one parameter the value fits.
		/// </summary>
		internal void Send(string methodName, object value = null, bool hasValue = false, SendMessageOptions options = SendMessageOptions.DontRequireReceiver)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
				received |= Invoke(component, methodName, value, hasValue);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal static bool Invoke(Component component, string methodName, object value = null, bool hasValue = false)
		{
			bool received = false;
			if (!(component is MonoBehaviour))
				return false;
			for (Type type = component.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (method.Name != methodName)
						continue;
					ParameterInfo[] parameters = method.GetParameters();
					object[] args;
					if (parameters.Length == 0)
						args = new object[0];
					else if (hasValue && parameters.Length == 1 && (value == null ? !parameters[0].ParameterType.IsValueType : parameters[0].ParameterType.IsInstanceOfType(value)))
						args = new object[] { value };
					else
						continue;
					received = true;
					try
					{
						method.Invoke(component, args);
					}
					catch (TargetInvocationException e)
					{
						ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
				}
			return received;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool alive { get { return gameObject.alive; } }

		public Transform transform { get { return gameObject.transform; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		public Component GetComponent(string type) { return gameObject.GetComponent(type); }

		public Component[] GetComponents(Type type) { return gameObject.GetComponents(type); }

		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }

		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	/// <summary>A child keeps its offset from its parent.</summary>
	public class Transform : Component
	{
		Vector3 localPosition;
		Transform parentTransform;
		public Quaternion rotation;

		public Vector3 position
		{
			// Only the parent's position counts, whereas Unity also applies the parent's rotation
			// and scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set { Vector3 keep = position; parentTransform = value; position = keep; }
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Player.RunCoroutine(this, routine);
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
