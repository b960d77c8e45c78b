using System.Collections.Generic;

namespace Gamelogic.Words
{
	/// <summary>
	/// Interface for a word dictionary. A word dictionary is a container for 
	/// words and provide functionality for various searches.
	/// </summary>
	[Version(1, 0, 0)]
	public interface IWordDictionary: IEnumerable<Word>
	{
		/// <summary>
		/// Gets the number of words in the dictionary.
		/// </summary>
		int Count { get; }
		
		/// <summary>
		/// Gets the alphabet.
		/// </summary>
		IWordAlphabet Alphabet { get; }
		
		/// <summary>
		/// Letter frequency counts kept by the dictionary.
		/// </summary>
		int[] LetterFrequences { get; }
		
		/// <summary>
		/// Adds a word the dictionary.
		/// </summary>
		/// 
		/// <param name="word">A word</param>
		void AddWord(Word word);

		/// <summary>
		/// Looks up a word.
		/// </summary>
		/// 
		/// <param name="word">A word.</param>
		/// <returns>Returns the word if it is in the dictionary, otherwise it returns null.</returns>
		Word Lookup(Word word);
		
		/// <summary>
		/// Picks a word from the dictionary using the given random source, so results are
		/// repeatable with a seeded source.
		/// </summary>
		Word GetRandomWord(IRandom random);
		
		/// <summary>
		/// True when at least one word in the dictionary starts with the given prefix; useful for
		/// cutting searches short.
		/// </summary>
		bool WordWithPrefixExists(Word prefix);
		
		/// <summary>
		/// Gets words in the dictionary matching a pattern.
		/// </summary>
		/// <param name="pattern">A pattern.</param>
		/// <returns>A set of words.</returns>
		IEnumerable<Word> Search(Word pattern);
		
		/// <summary>
		/// Gets the first words matching a pattern.
		/// </summary>
		Word SearchFirst(Word pattern);
		
		/// <summary>
		/// Finds all anagrams exactly matching the source.
		/// </summary>
		IEnumerable<Word> FindAnagrams(Word source);
		
		/// <summary>
		/// Finds all anagrams exactly matching the source.
		/// </summary>
		IEnumerable<Word> FindAnagrams(Word source, bool phrases);
		
		/// <summary>
		/// Returns the first anagram of source found, rather than all of them.
		/// </summary>
		Word FindFirstAnagram(Word source);

		/// <summary>
		/// Same as above; phrases controls whether multi-word anagrams count.
		/// </summary>
		Word FindFirstAnagram(Word source, bool phrases);

		/// <summary>
		/// Finds all anagrams of any subset of source.
		/// </summary>
		/// 
		/// <param name="source">A word to find subset anagrams for.</param>
		/// <returns>An enumerable with all subset anagrams.</returns>
		IEnumerable<Word> FindAnagramsOfSubset(Word source);
		
		/// <summary>
		/// Returns the first word matching anagram searching a subset of source.
		/// </summary>
		Word FindFirstAnagramsOfSubset(Word source);
		
		/// <summary>
		/// Returns all subwords, that is, all words that can be made by using 
		/// letters from the the source group in any order.
		/// </summary>
		IEnumerable<Word> FindSubWords(Word source);
		
		/// <summary>
		/// Finds the first subword found.
		/// </summary>
		Word FindFirstSubWord(Word source);
	}
}
