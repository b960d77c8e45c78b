/*
 * Forwards messages to the Unity console at info, warning and error levels.
 */
using System;
using UnityEngine;

namespace Gamelogic.Words
{
	[Version(1, 0, 0)]
	public static class Utils
	{
		public static void Log(string message)
		{
			Debug.Log(message);
		}

		public static void LogWarning(string message)
		{
			Debug.LogWarning(message);
		}

		public static void LogError(string message)
		{
			Debug.LogError(message);
		}
	}
}
