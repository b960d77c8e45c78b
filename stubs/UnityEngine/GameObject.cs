// Stand-in for the Unity engine's GameObject and its scene. Unity is the host that runs the
// scripts and is not rebuilt here; only what the scripts call is given.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		/// <summary>
		/// The live objects of the scene. Prefabs are not among them.
		/// </summary>
		internal static readonly List<GameObject> scene = new List<GameObject>();

		private readonly List<Component> components = new List<Component>();

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };

			if (inScene)
			{
				scene.Add(this);
			}
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get; private set; }

		/// <summary>
		/// Finds a live, active object of the scene by name.
		/// </summary>
		public static GameObject Find(string name)
		{
			return scene.FirstOrDefault(go => go.activeSelf && go.name == name);
		}

		public void SetActive(bool value)
		{
			var wasActive = activeSelf;
			activeSelf = value;

			if (value && !wasActive)
			{
				SendActivation(components);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T) AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			var component = (Component) Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			SendActivation(new[] {component});

			return component;
		}

		public T GetComponent<T>()
		{
			return GetComponents<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		internal GameObject Clone()
		{
			var copy = new GameObject(name + "(Clone)", false) {activeSelf = activeSelf};

			foreach (var component in components)
			{
				var componentCopy = (Component) component.Copy();
				componentCopy.gameObject = copy;
				copy.components.Add(componentCopy);
			}

			scene.Add(copy);
			copy.SendActivation(copy.components);

			return copy;
		}

		/// <summary>
		/// Awake and OnEnable go to every behaviour first, then Start, as when the engine activates
		/// an object. Only active objects of the scene get messages.
		/// </summary>
		private void SendActivation(IEnumerable<Component> activated)
		{
			if (!activeSelf || !scene.Contains(this))
			{
				return;
			}

			var behaviours = activated.OfType<MonoBehaviour>().ToList();

			foreach (var behaviour in behaviours)
			{
				behaviour.Enable();
			}

			foreach (var behaviour in behaviours)
			{
				behaviour.StartOnce();
			}
		}
	}
}
