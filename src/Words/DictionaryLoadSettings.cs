/*
 * Serializable options for loading a word list: which filter stages are enabled, the word length
 * bounds, and the inclusion and exclusion regex patterns.
 */
using System;
using Gamelogic.Grids;

namespace Gamelogic.Words
{
	[Serializable]
	[Version(1, 0, 0)]
	public class DictionaryLoadSettings
	{
		public FilterMode filterMode;
		public int minimumWordLength;
		public int maximumWordLength;
		public Patterns regexPatterns;

		[Serializable]
		public class Patterns
        {
			public string inclusionPattern;
			public string exclusionPattern;
		}
	}
}
