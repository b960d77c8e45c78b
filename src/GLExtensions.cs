using System;
using System.Collections.Generic;
using System.Linq;

namespace Gamelogic
{
	[Version(1, 0, 0)]
	public static class GLExtensions
	{
		/// <summary>
		/// Throws an ArgumentNullException naming the parameter when obj is null.
		/// </summary>
		public static void ThrowIfNull(this object obj, string paramName)
		{
			if (obj == null)
			{
				throw new ArgumentNullException(paramName);
			}
		}

		/// <summary>
		/// Returns an element chosen uniformly with the given random source. The sequence must not
		/// be empty.
		/// </summary>
		public static T RandomItem<T>(this IEnumerable<T> source, IRandom random)
		{
			var list = source as IList<T> ?? source.ToList();

			return list[random.Next(list.Count)];
		}
	}
}
