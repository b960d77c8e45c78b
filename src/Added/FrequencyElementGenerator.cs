using System.Collections.Generic;
using System.Linq;

namespace Gamelogic.Added
{
	/// <summary>
	/// Generates elements of a sample; each distinct element comes up in proportion to the number
	/// of times it occurs in the sample.
	/// </summary>
	[Version(1, 0, 0)]
	public class FrequencyElementGenerator<T> : IGenerator<T>
	{
		private readonly List<T> elements;
		private readonly FrequencyIntGenerator indexGenerator;

		public FrequencyElementGenerator(IEnumerable<T> samples, IRandom random)
		{
			var groups = samples.GroupBy(sample => sample).ToList();

			elements = groups.Select(group => group.Key).ToList();
			indexGenerator = new FrequencyIntGenerator(groups.Select(group => (float) group.Count()), random);
		}

		object IGenerator.Next()
		{
			return Next();
		}

		public T Next()
		{
			return elements[indexGenerator.Next()];
		}
	}
}
