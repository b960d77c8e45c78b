/*
 * Holds the serialized choice of alphabet and resolves it to an array of letter strings. Any
 * unrecognized type falls back to the default English set.
 */
using System;

namespace Gamelogic.Words
{
	[Serializable]
	[Version(1, 0, 0)]
	public class AlphabetSettings
	{
		public AlphabetType    alphabetType;
		public string[]        customAlphabet;

		public AlphabetSettings()
		{
		}

		public string[] GetAlphabet()
		{
			switch (alphabetType)
			{
				case AlphabetType.DefaultEnglish:
					return LatinAlphabet.defaultEnglishAlphabet;
				case AlphabetType.MergedQUEnglish:
					return LatinAlphabet.mergedQUEnglishAlphabet;
				case AlphabetType.Custom:
					return customAlphabet;
				default:
					return LatinAlphabet.defaultEnglishAlphabet;
			}
		}
	}

}
