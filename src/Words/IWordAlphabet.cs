using System.Collections.Generic;

namespace Gamelogic.Words
{
	[Version(1,0,0)]
	public interface IWordAlphabet
	{
		/// <summary>
		/// Gets the list of letters
		/// </summary>
		IList<string> Letters { get; }
		
		/// <summary>
		/// Marked obsolete; the compiler warns on any use of it.
		/// </summary>
		[System.Obsolete]
		string GetRandomLetter();
		
		/// <summary>
		/// Splits a word into letters of this alphabet; the flags control whether search characters
		/// are split and whether spaces are ignored.
		/// </summary>
		IList<string> SplitChars(Word word, bool splitSearchChars, bool ignoreSpaces);
		
		/// <summary>
		/// Determines if a matching character is zero width.
		/// </summary>
		bool IsZeroWidthMatch(string matchingChar);
		
		/// <summary>
		/// Determines if a single letter matches the matching character.
		/// </summary>
		bool IsCharacterMatch(string character, string matchingChar, out bool consume);
		
		/// <summary>
		/// Creates a word from a string.
		/// </summary>
		Word CreateWord(string str);
		
		/// <summary>
		/// Creates a word from a string.
		/// </summary>
		Word CreateWord(string word, bool splitSearchChars, bool ignoreSpaces);
		
		/// <summary>
		/// Compares two letters. 
		/// </summary>
		int LetterCompare(string letter1, string letter2);

		/// <summary>
		/// Compares two words using the alphabet.
		/// </summary>
		int Compare(Word s1, Word s2);
	}
}
