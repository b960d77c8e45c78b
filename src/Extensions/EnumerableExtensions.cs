using System;
using System.Collections.Generic;
using System.Linq;

namespace Gamelogic.Extensions
{
	[Version(1, 0, 0)]
	public static class EnumerableExtensions
	{
		/// <summary>
		/// Returns the element with the smallest key, as Enumerable.MinBy does: null for an empty
		/// sequence of a reference type.
		/// </summary>
		public static T MinBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
		{
			return Enumerable.MinBy(source, keySelector);
		}

		/// <summary>
		/// True when both sequences have the same elements in the same order.
		/// </summary>
		public static bool AreSequencesEqual<T>(this IEnumerable<T> source, IEnumerable<T> other)
		{
			return source.SequenceEqual(other);
		}

		/// <summary>
		/// Searches a list sorted by key. Returns the index of the element with the given key, or
		/// the bitwise complement of the index where it would be inserted, as List.BinarySearch
		/// does.
		/// </summary>
		public static int BinarySearch<T, TKey>(this List<T> list, TKey key, Func<T, TKey> keySelector)
		{
			var comparer = Comparer<TKey>.Default;
			var low = 0;
			var high = list.Count - 1;

			while (low <= high)
			{
				var middle = low + (high - low) / 2;
				var comparison = comparer.Compare(keySelector(list[middle]), key);

				if (comparison == 0)
				{
					return middle;
				}

				if (comparison < 0)
				{
					low = middle + 1;
				}
				else
				{
					high = middle - 1;
				}
			}

			return ~low;
		}
	}
}
