/*
 * Stores words as paths of letter nodes that start at a root node, and answers exact lookups,
 * prefix checks, pattern searches, anagram and sub-word queries by walking those paths. AddWord
 * builds the paths through GetOrAddChild, and the node at the end of each path holds the Word it
 * spells. Every query starts at the root and steps down with FindChild or a scan of children. The
 * anagram searches take a sorted letter list, remove a letter before going down one level and put
 * it back afterwards, so sibling branches see the same letters. LetterFrequences is shared state
 * that only AddWord updates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Gamelogic.Added;

namespace Gamelogic.Words.Dictionaries
{
	/// <summary>
	/// A word dictionary implemented as a trie. This dictionary can search and lookup words.
	/// 
	/// Even though this dictionary can contain phrases, and ignore whitespace and punctuation in
	/// searches. The Trie Dictionary as a whole does not have a notion of whitespace and 
	/// punctuation, so these must be first built into the alphabet.
	/// </summary>
	[Version(1, 0, 0)]
	public class TrieDictionary : IWordDictionary
	{
		#region Private Fields

		private TrieDictionaryNode rootNode;

		#endregion

		#region Constructors

		public TrieDictionary(IWordAlphabet alphabet)
		{
			rootNode = new TrieDictionaryNode();
			Alphabet = alphabet;
			// The counts are indexed in the same order as Alphabet.Letters, one slot per letter,
			// and start at zero.
			LetterFrequences = new int[alphabet.Letters.Count()];
		}

		#endregion

		#region Public Methods and Properties

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public int Count
		{
			get { return rootNode == null ? 0 : rootNode.NumDescendants; }
		}

		public IWordAlphabet Alphabet { get; protected set; }

		public int[] LetterFrequences { get; protected set; }

		public IEnumerator<Word> GetEnumerator()
		{
			// Each enumeration has its own stack, so enumerations of one dictionary can be nested.
			var processStack = new Stack<TrieDictionaryNode>();
			processStack.Push(rootNode);

			// The stack is last in, first out. Children pushed in order come back in reverse
			// order, so the walk is depth first with later children visited first.
			while (processStack.Count > 0)
			{
				var currentNode = processStack.Pop();
				if (currentNode.Word != null)
				{
					yield return currentNode.Word;
				}

				foreach (var child in currentNode.children)
				{
					processStack.Push(child);
				}
			}
		}

		public void AddWord(string word)
		{
			AddWord(Alphabet.CreateWord(word));
		}

		/// <summary>
		/// Each letter steps one node down from the root, and nodes are created as needed. The last
		/// node gets the word: through the constructor when it is new, or through SetWord when the
		/// path already existed as a prefix of a longer word. If that node already holds a word, it
		/// keeps it, so adding a duplicate leaves the stored Word unchanged. The frequency counts
		/// still rise on every call, duplicates included.
		/// </summary>
		public void AddWord(Word word)
		{
			word.ThrowIfNull("word");
			if (word.Length == 0) throw new ArgumentException("word cannot be of 0 length");

			var letters = Alphabet.Letters;
			var currentNode = rootNode;

			for (var i = 0; i < word.Length; i++)
			{
				var letter = word[i];
				var isLast = i == word.Length - 1;

				// Only the node for the last letter is created with the word; inner nodes are
				// created without one.
				currentNode = GetOrAddChild(currentNode, letter, isLast ? word : null);

				if (isLast && currentNode.Word == null)
				{
					currentNode.SetWord(word);
				}

				var letterIndex = letters.IndexOf(letter);
				LetterFrequences[letterIndex]++;
			}
		}

		public Word Lookup(string word)
		{
			return Lookup(Alphabet.CreateWord(word));
		}

		/// <summary>
		/// Traverse succeeds whenever the letters form a path. A path that is only a prefix ends on
		/// a node with no word, so the result is still null. For example, with only "cart" stored,
		/// "car" gives null.
		/// </summary>
		public Word Lookup(Word word)
		{
			if (word == null)
			{
				throw new ArgumentNullException("word");
			}

			TrieDictionaryNode node;
			// A path with no match sets node to null, and the conditional never reads it.
			return Traverse(rootNode, 0, word, out node) ? node.Word : null;
		}

		public IEnumerable<Word> Search(string pattern)
		{
			return Search(Alphabet.CreateWord(pattern));
		}

		public IEnumerable<Word> Search(Word pattern)
		{
			if (pattern == null)
			{
				throw new ArgumentNullException("pattern");
			}

			var result = new List<Word>();
			Search(result, rootNode, 0, pattern, false);

			return result;
		}

		public Word SearchFirst(string pattern)
		{
			return SearchFirst(Alphabet.CreateWord(pattern));
		}

		public Word SearchFirst(Word pattern)
		{
			pattern.ThrowIfNull("pattern");

			return SearchFirst(rootNode, 0, pattern, false);
		}

		/// <summary>
		/// Selects a random word from the dictionary according to the distribution of the
		/// generator.
		/// </summary>
		/// <param name="random"></param>
		/// <returns>The random word, or null if the dictionary is empty</returns>
		public Word GetRandomWord(IRandom random)
		{
			// Count is the root's descendant count, so the index falls in [0, Count).
			if (Count == 0) return null;

			var index = random.Next(Count);
			return rootNode.SelectAt(index);
		}

		public IEnumerable<Word> FindAnagrams(string source)
		{
			return FindAnagrams(Alphabet.CreateWord(source, true, true));
		}

		public IEnumerable<Word> FindAnagrams(Word source)
		{
			var result = new List<Word>();
			var letters = source.ToList();
			letters.Sort(Alphabet.LetterCompare);

			SearchAnagram(result, rootNode, letters);

			return result;
		}

		/// <summary>
		/// With phrases, each phrase is one Word, its words joined by a " " letter as in
		/// FindFirstAnagram(source, true).
		/// </summary>
		public IEnumerable<Word> FindAnagrams(Word source, bool phrases)
		{
			if (!phrases)
			{
				return FindAnagrams(source);
			}

			return FindPhraseAnagrams(source).Select(words => words.Aggregate((phrase, word) => phrase + new Word(" ") + word));
		}

		public IEnumerable<List<Word>> FindPhraseAnagrams(string source)
		{
			return FindPhraseAnagrams(Alphabet.CreateWord(source, true, true));
		}

		public IEnumerable<List<Word>> FindPhraseAnagrams(Word source)
		{
			var results = new List<List<Word>>();
			var letters = Alphabet.SplitChars(source, false, true).ToList();
			letters.Sort(Alphabet.LetterCompare);
			SearchAnagramPhrases(results, rootNode, letters, new List<Word>());

			return results;
		}

		public Word FindFirstAnagram(string source)
		{
			return FindFirstAnagram(Alphabet.CreateWord(source, true, true));
		}

		public Word FindFirstAnagram(Word source)
		{
			return FindFirstAnagram(source, false);
		}

		public Word FindFirstAnagram(string source, bool phrases)
		{
			return FindFirstAnagram(Alphabet.CreateWord(source, true, true), phrases);
		}

		public Word FindFirstAnagram(Word source, bool phrases)
		{
			var letters = Alphabet.SplitChars(source, false, true).ToList();
			letters.Sort();

			if (phrases)
			{
				return SearchAnagramPhrasesFirst(rootNode, letters, Word.Empty);
			}
			else
			{
				return SearchAnagramFirst(rootNode, letters);
			}
		}

		public IEnumerable<Word> FindAnagramsOfSubset(string source)
		{
			return FindAnagramsOfSubset(Alphabet.CreateWord(source));
		}

		public IEnumerable<Word> FindAnagramsOfSubset(Word source)
		{
			var result = new List<Word>();
			var letters = Alphabet.SplitChars(source, false, true).ToList();
			letters.Sort();

			SearchSubsetAnagram(result, rootNode, letters);

			return result;
		}

		public Word FindFirstAnagramsOfSubset(string source)
		{
			return FindFirstAnagramsOfSubset(Alphabet.CreateWord(source));
		}

		public Word FindFirstAnagramsOfSubset(Word source)
		{
			var letters = Alphabet.SplitChars(source, false, true).ToList();
			letters.Sort();

			return SearchSubsetAnagramFirst(rootNode, letters);
		}

		public IEnumerable<Word> FindSubWords(string source)
		{
			return FindSubWords(Alphabet.CreateWord(source));
		}

		/// <summary>
		/// For each start position, the walk follows the source letters from the root and yields
		/// every word it passes. It stops at the first letter with no child. With "cart" as the
		/// source, start 0 can give car and cart, and start 1 can give a and art. The method is an
		/// iterator, so no work happens until the caller enumerates it.
		/// </summary>
		public IEnumerable<Word> FindSubWords(Word source)
		{
			var wordLength = source.Length;

			for (var i = 0; i < wordLength; i++)
			{
				var currentNode = rootNode;

				for (var len = 0; len < wordLength - i; len++)
				{
					var currentLetter = source[i + len];
					var found = FindChild(currentNode, currentLetter);

					if (found != null)
					{
						if (found.Word != null)
						{
							yield return found.Word;
						}

						currentNode = found;
					}
					else
					{
						break;
					}
				}
			}
		}

		public Word FindFirstSubWord(string source)
		{
			return FindFirstSubWord(Alphabet.CreateWord(source));
		}

		/// <summary>
		/// The same walk as FindSubWords, but it returns at the first word. That is the shortest
		/// word at the earliest start position that has one.
		/// </summary>
		public Word FindFirstSubWord(Word source)
		{
			var wordLength = source.Length;

			for (var i = 0; i < wordLength; i++)
			{
				var currentNode = rootNode;

				for (var len = 0; len < wordLength - i; len++)
				{
					var currentLetter = source[i + len];
					var found = FindChild(currentNode, currentLetter);

					if (found != null)
					{
						if (found.Word != null)
						{
							return found.Word;
						}

						currentNode = found;
					}
					else
					{
						break;
					}
				}
			}

			return null;
		}



		/// <summary>
		/// Checks whether a sequence of letters is a prefix in the dictionary.
		/// </summary>
		/// <param name="prefix">The possible prefix.</param>
		/// <returns>
		/// True, if there is a word in the dictionary with <see cref="prefix"/> as a prefix,
		/// false otherwise.
		/// </returns>
		public bool WordWithPrefixExists(string prefix)
		{
			return WordWithPrefixExists(Alphabet.CreateWord(prefix));
		}

		/// <summary>
		/// The node Traverse returns is ignored, so a path to any node counts, whether or not it
		/// holds a word. An empty prefix ends at the root and gives true.
		/// </summary>
		public bool WordWithPrefixExists(Word prefix)
		{
			if (prefix == null)
			{
				throw new ArgumentNullException("prefix");
			}

			TrieDictionaryNode node;
			return Traverse(rootNode, 0, prefix, out node);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// GetChild returns the child's index when found. Otherwise it returns a negative number
		/// whose bitwise complement is the position where the new child is added, so -3 means
		/// insert at index 2.
		/// </summary>
		private TrieDictionaryNode GetOrAddChild(TrieDictionaryNode parent, string character, Word word)
		{
			TrieDictionaryNode childNode;
			var childIndex = parent.GetChild(character);

			if (childIndex < 0)
			{
				childNode = new TrieDictionaryNode(character, word);
				parent.AddChild(~childIndex, childNode);
			}
			else
			{
				childNode = parent.children[childIndex];
			}

			return childNode;
		}

		/// <summary>
		/// Recursion goes one level per letter, so its depth equals the length of letters. Running
		/// out of letters means the whole sequence matched, and the node reached is returned.
		/// </summary>
		private bool Traverse(TrieDictionaryNode currentNode,
			int index, Word letters, out TrieDictionaryNode node)
		{
			if (letters.Length > index)
			{
				var currentLetter = letters[index];
				var found = FindChild(currentNode, currentLetter);

				if (found != null)
				{
					return Traverse(found, index + 1, letters, out node);
				}
				else
				{
					node = null;
					return false;
				}
			}
			else
			{
				node = currentNode;
				return true;
			}
		}

		private TrieDictionaryNode FindChild(TrieDictionaryNode currentNode, string character)
		{
			var index = currentNode.GetChild(character);

			return index >= 0 ? currentNode.children[index] : null;
		}

		/// <summary>
		/// Each matching child is explored in two ways. With the same index and consumed set, the
		/// pattern letter can match further trie letters. With the next index, the pattern moves
		/// on. A zero-width child letter only moves the pattern on.
		/// </summary>
		private void Search(List<Word> results,
			TrieDictionaryNode currentNode, int index, Word pattern, bool consumed)
		{
			if (pattern.Length > index)
			{
				var currentLetter = pattern[index];

				foreach (var child in currentNode.children)
				{
					bool isZeroWidthCharacter;
					if (Alphabet.IsCharacterMatch(child.Letter, currentLetter, out isZeroWidthCharacter))
					{
						if (!isZeroWidthCharacter)
						{
							Search(results, child, index, pattern, true);
						}

						Search(results, child, index + 1, pattern, false);
					}
				}

				// A pattern letter that can match nothing may be skipped without going down. This
				// is barred right after it has matched a trie letter, because that path is already
				// covered by the next-index branch.
				if (!consumed && Alphabet.IsZeroWidthMatch(currentLetter))
				{
					Search(results, currentNode, index + 1, pattern, false);
				}
			}
			else if (currentNode.Word != null)
			{
				// A match is added each time a path reaches it, with no check for repeats.
				results.Add(currentNode.Word);
			}
		}

		private Word SearchFirst(TrieDictionaryNode currentNode, int index, Word pattern, bool consumed)
		{
			// As in Search, a word counts only once the whole pattern is matched.
			if (pattern.Length <= index) return currentNode.Word;
			
			Word result;

			var currentLetter = pattern[index];

			foreach (var child in currentNode.children)
			{
				bool isZeroWidthCharacter;

				if (!Alphabet.IsCharacterMatch(child.Letter, currentLetter, out isZeroWidthCharacter))
					continue;

				// Trying the next pattern letter before staying on the same one decides which word
				// is returned first. The order of children decides the rest.
				result = SearchFirst(child, index + 1, pattern, false);
				if (result != null)
				{
					return result;
				}

				if (!isZeroWidthCharacter)
				{
					result = SearchFirst(child, index, pattern, true);

					if (result != null)
					{
						return result;
					}
				}
			}

			if (consumed || !Alphabet.IsZeroWidthMatch(currentLetter)) return null;

			result = SearchFirst(currentNode, index + 1, pattern, false);

			return result;
		}

		/// <summary>
		/// Every node reached is reported, so any word spelled by some of the letters is found, not
		/// only words that use all of them. The letters are sorted, so equal letters sit side by
		/// side, and skipping a repeat of the previous letter keeps a branch from being explored
		/// twice. For example, with a, a, t the root tries a and t once each.
		/// </summary>
		private void SearchSubsetAnagram(List<Word> results,
		TrieDictionaryNode currentNode, IList<string> letters)
		{
			if (currentNode.Word != null)
			{
				results.Add(currentNode.Word);
			}

			if (letters.Count <= 0) return;
			string lastLetter = null;

			for (var i = 0; i < letters.Count; i++)
			{
				var currentLetter = letters[i];

				if (currentLetter == lastLetter)
				{
					continue;
				}

				lastLetter = currentLetter;
				var found = FindChild(currentNode, currentLetter);

				if (found == null) continue;
				// Removing the letter before the recursive call and inserting it back at the same
				// index afterwards restores the list for the next loop step.
				letters.RemoveAt(i);
				SearchSubsetAnagram(results, found, letters);
				letters.Insert(i, currentLetter);
			}
		}

		private Word SearchSubsetAnagramFirst(TrieDictionaryNode currentNode, IList<string> letters)
		{
			if (currentNode.Word != null)
			{
				return currentNode.Word;
			}

			if (letters.Count <= 0) return null;
			string lastLetter = null;

			for (var i = 0; i < letters.Count; i++)
			{
				var currentLetter = letters[i];

				if (currentLetter == lastLetter)
				{
					continue;
				}

				lastLetter = currentLetter;
				var found = FindChild(currentNode, currentLetter);

				if (found == null) continue;
				letters.RemoveAt(i);

				var result = SearchSubsetAnagramFirst(found, letters);

				if (result != null)
				{
					return result;
				}

				letters.Insert(i, currentLetter);
			}

			return null;
		}

		private void SearchAnagram(List<Word> results,
			TrieDictionaryNode currentNode, IList<string> letters)
		{
			// Unlike the subset search, a word counts only when every letter has been used.
			if (letters.Count == 0)
			{
				if (currentNode.Word != null)
				{
					results.Add(currentNode.Word);
				}
			}
			else
			{
				string lastLetter = null;

				for (var i = 0; i < letters.Count; i++)
				{
					var currentLetter = letters[i];

					//Only branch once because we have many identical letters
					if (currentLetter == lastLetter)
					{
						continue;
					}

					lastLetter = currentLetter;
					var found = FindChild(currentNode, currentLetter);

					if (found != null)
					{
						letters.RemoveAt(i);
						SearchAnagram(results, found, letters);
						letters.Insert(i, currentLetter);
					}
				}
			}
		}

		private Word SearchAnagramFirst(TrieDictionaryNode currentNode, IList<string> letters)
		{
			if (letters.Count == 0)
			{
				if (currentNode.Word != null)
				{
					return currentNode.Word;
				}
			}
			else
			{
				string lastLetter = null;

				for (var i = 0; i < letters.Count; i++)
				{
					var currentLetter = letters[i];

					//Only branch once because we have many identical letters
					if (currentLetter == lastLetter)
					{
						continue;
					}

					lastLetter = currentLetter;
					var found = FindChild(currentNode, currentLetter);

					if (found != null)
					{
						letters.RemoveAt(i);
						var result = SearchAnagramFirst(found, letters);

						if (result != null)
						{
							return result;
						}

						letters.Insert(i, currentLetter);
					}
				}
			}

			return null;
		}

		/// <summary>
		/// currentWords holds the words completed so far on this path. It is copied before each
		/// addition, so sibling branches never see each other's words.
		/// </summary>
		private void SearchAnagramPhrases(List<List<Word>> results,
			TrieDictionaryNode currentNode, IList<string> letters, List<Word> currentWords)
		{
			if (letters.Count == 0)
			{
				if (currentNode.Word != null)
				{
					var result = new List<Word>(currentWords);
					result.Add(currentNode.Word);
					results.Add(result);
				}
			}
			else
			{
				string lastLetter = null;

				for (var i = 0; i < letters.Count; i++)
				{
					var currentLetter = letters[i];

					//Only branch once because we have many identical letters
					if (currentLetter == lastLetter)
					{
						continue;
					}

					lastLetter = currentLetter;
					var found = FindChild(currentNode, currentLetter);

					if (found != null)
					{
						letters.RemoveAt(i);

						// The first call keeps extending the current word. The call below closes
						// the word at this node and starts a new one from the root with the
						// letters left.
						SearchAnagramPhrases(results, found,
							  letters, currentWords);

						if (found.Word != null)
						{
							var result = new List<Word>(currentWords);
							result.Add(found.Word);

							// Both orders of a split are found. With a, b and ab in the dictionary
							// and letters a, b, the results include [ab], [a, b] and [b, a].
							SearchAnagramPhrases(results, rootNode, letters, result);
						}

						letters.Insert(i, currentLetter);
					}
				}
			}
		}

		private Word SearchAnagramPhrasesFirst(
			TrieDictionaryNode currentNode, IList<string> letters, Word currentWords)
		{
			if (letters.Count == 0)
			{
				if (currentNode.Word != null)
				{
					// currentWords ends with a " " letter after each completed word, so the
					// returned Word is the phrase with single spaces between its words.
					return currentWords + currentNode.Word;
				}
			}
			else
			{
				string lastLetter = null;

				for (var i = 0; i < letters.Count; i++)
				{
					var currentLetter = letters[i];

					//Only branch once because we have many identical letters
					if (currentLetter == lastLetter) continue;
			
					lastLetter = currentLetter;
					var found = FindChild(currentNode, currentLetter);

					if (found != null)
					{
						letters.RemoveAt(i);

						var result =
							SearchAnagramPhrasesFirst(found, letters, currentWords);
						if (result != null)
						{
							return result;
						}

						if (found.Word != null)
						{
							result = SearchAnagramPhrasesFirst(rootNode, 
								letters, currentWords + found.Word + new Word(" "));
							if (result != null)
							{
								return result;
							}
						}

						letters.Insert(i, currentLetter);
					}
				}
			}

			return null;
		}
		#endregion
	}
}
