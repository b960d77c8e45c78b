using System;

namespace Gamelogic.Words
{
	/// <summary>
	/// Values are distinct powers of two, so modes can be combined with a bitwise OR.
	/// </summary>
	[Flags]
	[Version(1,0,0)]
	public enum FilterMode
	{
		/// <summary>
		/// Specifies that only words of a specific length may be in the dictionary.
		/// </summary>
		WordLength = 1,
		
		/// <summary>
		/// Only words matching a pattern may be in the dictionary.
		/// </summary>
		Pattern = 2,
		
		/// <summary>
		/// Filtering is done by custom user logic.
		/// </summary>
		Custom = 4,
	}
}
