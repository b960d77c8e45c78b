// Stand-in for the Unity engine's object model (Object, Component, Behaviour, MonoBehaviour,
// Transform). Unity is the host that runs the scripts and is not rebuilt here; only what the
// scripts call is given.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// Puts a copy of a GameObject, with copies of its components, into the scene.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			return ((GameObject) original).Clone();
		}

		/// <summary>
		/// Takes a GameObject, with the objects under it, out of the scene.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject.scene.RemoveAll(go => IsUnder(go.transform, obj));
		}

		private static bool IsUnder(Transform transform, Object obj)
		{
			for (; transform != null; transform = transform.parent)
			{
				if (transform.gameObject == obj)
				{
					return true;
				}
			}

			return false;
		}

		internal Object Copy()
		{
			return (Object) MemberwiseClone();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return gameObject.GetComponents<T>();
		}
	}

	public class Behaviour : Component
	{
	}

	/// <summary>
	/// Receives the messages Awake and OnEnable when it becomes active, and Start once after them.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		private bool awoken;
		private bool started;

		internal void Enable()
		{
			if (!awoken)
			{
				awoken = true;
				SendMessage("Awake");
			}

			SendMessage("OnEnable");
		}

		internal void StartOnce()
		{
			if (!started)
			{
				started = true;
				SendMessage("Start");
			}
		}

		/// <summary>
		/// Calls the most derived parameterless method of that name, of any access, as the engine
		/// does.
		/// </summary>
		private void SendMessage(string message)
		{
			for (var type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				var method = type.GetMethod(message,
					BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
					null, Type.EmptyTypes, null);

				if (method != null)
				{
					method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}
	}

	public class Transform : Component
	{
		public Transform parent { get; private set; }

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			this.parent = parent;
		}
	}
}
