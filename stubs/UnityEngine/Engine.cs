// Stand-in for the Unity engine's static services (Resources, Debug, Time, Application, Mathf).
// Unity is the host that runs the scripts and is not rebuilt here; only what the scripts call is
// given. There is no browser here, so a URL is printed.
using System;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		/// <summary>
		/// There are no engine assets here: the prefab at a path is a GameObject named after the
		/// path's last part that carries the MonoBehaviour of that name, or null where there is
		/// none.
		/// </summary>
		public static Object Load(string path)
		{
			var name = path.Substring(path.LastIndexOf('/') + 1);
			var type = AppDomain.CurrentDomain.GetAssemblies()
				.Select(assembly => assembly.GetType(name))
				.FirstOrDefault(t => t != null && t.IsSubclassOf(typeof(MonoBehaviour)));

			if (type == null)
			{
				return null;
			}

			var prefab = new GameObject(name, false);
			prefab.AddComponent(type);

			return prefab;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	public static class Mathf
	{
		public static int Min(int a, int b)
		{
			return Math.Min(a, b);
		}
	}
}
