using System.Linq;

namespace Gamelogic.Added
{
	/// <summary>
	/// Generates indices where each index depends on the one before it: row i of the pair
	/// frequencies weighs the index that follows index i. The first index is weighed by the row
	/// totals, that is, by how often each index starts a pair.
	/// </summary>
	[Version(1, 0, 0)]
	public class MarkovChain2IntGenerator : IGenerator<int>
	{
		private readonly FrequencyIntGenerator firstGenerator;
		private readonly FrequencyIntGenerator[] nextGenerators;
		private int previous = -1;

		public MarkovChain2IntGenerator(float[][] pairFrequencies, IRandom random)
		{
			firstGenerator = new FrequencyIntGenerator(pairFrequencies.Select(row => row.Sum()), random);
			nextGenerators = pairFrequencies.Select(row => new FrequencyIntGenerator(row, random)).ToArray();
		}

		object IGenerator.Next()
		{
			return Next();
		}

		public int Next()
		{
			previous = previous < 0 ? firstGenerator.Next() : nextGenerators[previous].Next();

			return previous;
		}
	}
}
