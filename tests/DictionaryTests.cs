/*
 * Exercises the trie dictionary: adding, lookup, counting and enumeration. It also covers wildcard
 * search, full, phrase and subset anagrams, and sub-words over one shared word set. It then loads
 * from lines with length, pattern and transform filters, and finds the nearest word by edit
 * distance. Expected word lists are written alphabetically; phrase results are sorted before
 * comparing.
 */
using System;
using System.Linq;
using Gamelogic.Words.Dictionaries;
using Xunit;
using static Gamelogic.Words.Tests.Helpers;

namespace Gamelogic.Words.Tests
{
	public class DictionaryTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets a fresh copy of this
		/// dictionary.
		/// </summary>
		private readonly TrieDictionary dictionary =
			Dictionary("cat", "cot", "act", "car", "cart", "arc", "rat", "tar", "art", "a", "at");

		[Fact]
		public void AddedWordsCanBeLookedUpCountedAndEnumerated()
		{
			var small = Dictionary("cat", "at");
			// Adding "cat" again leaves Count at 2.
			small.AddWord("cat");

			Assert.Equal(W("cat"), small.Lookup("cat"));
			Assert.Null(small.Lookup("ca"));
			Assert.True(small.WordWithPrefixExists("ca"));
			Assert.False(small.WordWithPrefixExists("x"));
			Assert.Equal(2, small.Count);
			Assert.Equal(new[] {"at", "cat"}, Strings(small));
			// Nested enumeration gives 2 × 2 = 4, so each enumeration starts afresh.
			Assert.Equal(4, small.SelectMany(outer => small).Count());
			// Frequencies are indexed by letter position (a 0, c 2, t 19). They count every add,
			// duplicate included: a 3, c 2, t 3 for cat, at and cat.
			Assert.Equal(new[] {3, 2, 3}, new[] {small.LetterFrequences[0], small.LetterFrequences[2], small.LetterFrequences[19]});
			Assert.Throws<ArgumentException>(() => small.AddWord(Word.Empty));

			// The "a" node holds no word, yet SelectAt(0) from the root is expected to reach "at"
			// beneath it.
			var root = new TrieDictionaryNode();
			var prefix = new TrieDictionaryNode("a");
			root.AddChild(0, prefix);
			prefix.AddChild(0, new TrieDictionaryNode("t", W("at")));
			prefix.SetWord(null);
			Assert.Equal(W("at"), root.SelectAt(0));
		}

		[Fact]
		public void SearchMatchesWildcards()
		{
			Assert.Equal(new[] {"cat", "cot"}, Strings(dictionary.Search("c?t")));
			// "a*" yields "a", so '*' may match nothing. '+' needs at least one letter, so "ca+"
			// drops nothing here but would reject "ca".
			Assert.Equal(new[] {"car", "cart", "cat", "cot"}, Strings(dictionary.Search("c*")));
			Assert.Equal(new[] {"car", "cart", "cat"}, Strings(dictionary.Search("ca+")));
			Assert.Equal(new[] {"a", "act", "arc", "art", "at"}, Strings(dictionary.Search("a*")));
			Assert.Empty(dictionary.Search("c+x"));

			// SearchFirst gives the alphabetically first match: cat before cot, car before cart
			// and cat. It gives null when nothing matches.
			Assert.Equal(W("cat"), dictionary.SearchFirst("c?t"));
			Assert.Equal(W("car"), dictionary.SearchFirst("ca+"));
			Assert.Equal(W("car"), dictionary.SearchFirst("c*"));
			Assert.Equal(W("cart"), dictionary.SearchFirst("car?"));
			Assert.Null(dictionary.SearchFirst("x*"));
		}

		[Fact]
		public void AnagramsUseEveryLetter()
		{
			// FindFirstAnagram returns null for "tcaa" because every letter must be used.
			Assert.Equal(new[] {"act", "cat"}, Strings(dictionary.FindAnagrams("tca")));
			Assert.Equal(new[] {"act", "cat"}, Strings(dictionary.FindAnagrams(W("tca"), false)));
			Assert.Equal(W("act"), dictionary.FindFirstAnagram("tca"));
			Assert.Null(dictionary.FindFirstAnagram("tcaa"));
		}

		[Fact]
		public void PhraseAnagramsSplitTheLettersIntoWords()
		{
			// The letters t,a,c,a split into words in every order. FindAnagrams with true joins
			// each phrase with a space, and the space is itself a letter of the returned Word.
			var phrases = dictionary.FindPhraseAnagrams("ta ca").Select(words => string.Join("|", words.Select(w => (string) w)));

			Assert.Equal(new[] {"a|act", "a|cat", "act|a", "cat|a"}, phrases.OrderBy(p => p));
			Assert.Equal(new[] {"a act", "a cat", "act a", "cat a"}, Strings(dictionary.FindAnagrams(W("taca"), true)));
			Assert.Equal(new Word(new[] {"a", "c", "t", " ", "a"}), dictionary.FindFirstAnagram("taca", true));
		}

		[Fact]
		public void SubsetAnagramsAndSubWordsUseSomeOfTheLetters()
		{
			// Subset anagrams use some of t,a,c in any order.
			Assert.Equal(new[] {"a", "act", "at", "cat"}, Strings(dictionary.FindAnagramsOfSubset("tac")));
			Assert.Equal(W("a"), dictionary.FindFirstAnagramsOfSubset("tac"));
			Assert.Null(dictionary.FindFirstAnagramsOfSubset("xyz"));

			// Sub-words keep the letter order: "at" and "cat" are absent from "cart". The first
			// sub-word is car, not the alphabetically earlier "a".
			Assert.Equal(new[] {"a", "art", "car", "cart"}, Strings(dictionary.FindSubWords("cart")));
			Assert.Equal(W("car"), dictionary.FindFirstSubWord("cart"));
			Assert.Empty(dictionary.FindSubWords("xyz"));
			Assert.Null(dictionary.FindFirstSubWord("xyz"));
		}
	}

	public class LoadingTests
	{
		/// <summary>
		/// Includes an empty line and a capitalised word to test skipping and lowercasing.
		/// </summary>
		private static readonly string[] lines = {"cat", "cart", "", "carts", "dog", "Cot"};

		private static string[] Load(Action<TrieDictionary> load)
		{
			var dictionary = Dictionary();
			load(dictionary);

			return Strings(dictionary);
		}

		[Fact]
		public void LoadDictionaryKeepsTheWordsThatPassItsFilter()
		{
			Assert.Equal(new[] {"cart", "carts", "cat", "cot", "dog"}, Load(d => d.LoadDictionary(Lines(lines))));
			// The range 3 to 4 excludes carts.
			Assert.Equal(new[] {"cart", "cat", "cot", "dog"}, Load(d => d.LoadDictionary(Lines(lines), 3, 4)));
			Assert.Equal(new[] {"cart", "carts", "cat"}, Load(d => d.LoadDictionary(Lines(lines), "^ca", null)));
			// The exclude pattern "C" removes Cot, so patterns test the line before it is
			// lowercased.
			Assert.Equal(new[] {"cart", "cat"}, Load(d => d.LoadDictionary(Lines(lines), "^c", "s$|C")));
			Assert.Equal(new[] {"cart", "cat"}, Load(d => d.LoadDictionary(Lines(lines), "^c", "C", 3, 4)));
			// The function returns a replacement word, or null to drop the line.
			Assert.Equal(new[] {"god"}, Load(d => d.LoadDictionary(Lines(lines),
				s => s == "dog" ? new string(s.Reverse().ToArray()) : null)));
		}

		[Fact]
		public void AWordThatCannotBeSplitIsWarnedAboutAndSkipped()
		{
			string[] loaded = null;
			// The "Warning: " prefix comes from Debug.LogWarning; loading continues past c#t.
			var output = Console(() => loaded = Load(d => d.LoadDictionary(Lines("cat", "c#t", "dog"))));

			Assert.Equal(new[] {"cat", "dog"}, loaded);
			Assert.Contains("Warning: Failed to load word c#t", output);
		}

		[Fact]
		public void GetNearestWordHasTheSmallestEditDistance()
		{
			var dictionary = Dictionary("cat", "cart", "dog");

			// Each answer is one substitution away: cxrt to cart, dig to dog.
			Assert.Equal(W("cart"), dictionary.GetNearestWord("cxrt"));
			Assert.Equal(W("dog"), dictionary.GetNearestWord(W("dig")));
		}
	}
}
