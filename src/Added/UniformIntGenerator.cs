namespace Gamelogic.Added
{
	/// <summary>
	/// Generates integers in [0, max), each equally likely.
	/// </summary>
	[Version(1, 0, 0)]
	public class UniformIntGenerator : IGenerator<int>
	{
		private readonly int max;
		private readonly IRandom random;

		public UniformIntGenerator(int max, IRandom random)
		{
			this.max = max;
			this.random = random;
		}

		object IGenerator.Next()
		{
			return Next();
		}

		public int Next()
		{
			return random.Next(max);
		}
	}
}
