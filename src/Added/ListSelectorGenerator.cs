using System.Collections.Generic;

namespace Gamelogic.Added
{
	/// <summary>
	/// Generates elements of a list at the indices that another generator gives.
	/// </summary>
	[Version(1, 0, 0)]
	public class ListSelectorGenerator<T> : IGenerator<T>
	{
		private readonly IList<T> list;
		private readonly IGenerator<int> indexGenerator;

		public ListSelectorGenerator(IList<T> list, IGenerator<int> indexGenerator)
		{
			this.list = list;
			this.indexGenerator = indexGenerator;
		}

		object IGenerator.Next()
		{
			return Next();
		}

		public T Next()
		{
			return list[indexGenerator.Next()];
		}
	}
}
