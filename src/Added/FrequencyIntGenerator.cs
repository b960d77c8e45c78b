using System.Collections.Generic;
using System.Linq;

namespace Gamelogic.Added
{
	/// <summary>
	/// Generates indices into a list of weights; each index comes up in proportion to its weight,
	/// and an index of weight 0 never does. The weights need not sum to 1.
	/// </summary>
	[Version(1, 0, 0)]
	public class FrequencyIntGenerator : IGenerator<int>
	{
		/// <summary>
		/// cumulativeWeights[i] is the sum of the weights up to and including index i.
		/// </summary>
		private readonly float[] cumulativeWeights;
		private readonly IRandom random;

		public FrequencyIntGenerator(IEnumerable<float> frequencies, IRandom random)
		{
			var total = 0f;

			cumulativeWeights = frequencies.Select(frequency => total += frequency).ToArray();
			this.random = random;
		}

		object IGenerator.Next()
		{
			return Next();
		}

		public int Next()
		{
			var value = random.NextDouble() * cumulativeWeights[cumulativeWeights.Length - 1];

			for (var i = 0; i < cumulativeWeights.Length - 1; i++)
			{
				if (value < cumulativeWeights[i])
				{
					return i;
				}
			}

			return cumulativeWeights.Length - 1;
		}
	}
}
