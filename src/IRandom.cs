namespace Gamelogic
{
	/// <summary>
	/// A source of random numbers, so that algorithms can be given a seeded source and repeat
	/// their results.
	/// </summary>
	[Version(1, 0, 0)]
	public interface IRandom
	{
		/// <summary>
		/// Returns an integer in [0, maxValue).
		/// </summary>
		int Next(int maxValue);

		/// <summary>
		/// Returns a double in [0, 1).
		/// </summary>
		double NextDouble();
	}
}
