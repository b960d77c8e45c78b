using System;

namespace Gamelogic
{
	/// <summary>
	/// An IRandom over System.Random, and the global source that the library uses when no other
	/// is given.
	/// </summary>
	[Version(1, 0, 0)]
	public class GLRandom : IRandom
	{
		/// <summary>
		/// Shared by the whole library. It draws from Random.Shared, which is safe to use from
		/// several threads.
		/// </summary>
		public static readonly IRandom GlobalRandom = new GLRandom(Random.Shared);

		private readonly Random random;

		private GLRandom(Random random)
		{
			this.random = random;
		}

		/// <summary>
		/// Returns the global source.
		/// </summary>
		public static IRandom GetRandom()
		{
			return GlobalRandom;
		}

		public int Next(int maxValue)
		{
			return random.Next(maxValue);
		}

		public double NextDouble()
		{
			return random.NextDouble();
		}
	}
}
