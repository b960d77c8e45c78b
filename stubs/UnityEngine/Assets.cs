// Stand-in for the Unity engine's assets and audio (TextAsset, AudioClip, AudioSource) and its
// plain value types. Unity is the host that runs the scripts and is not rebuilt here; only what
// the scripts call is given. There is no sound device here, so a played clip's name is printed.
using System;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; private set; }

		public byte[] bytes
		{
			get { return Encoding.UTF8.GetBytes(text); }
		}
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// Makes a blank placeholder clip.
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip {name = name};
		}
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("PlayOneShot " + clip.name);
		}
	}

	public struct Vector2
	{
	}

	public struct Vector3
	{
	}

	public struct Color
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditModeAttribute : Attribute
	{
	}
}
