/*
 * Measures how far two Word values differ and derives new words from them. LevenshteinDistance and
 * HammingDistance compare letter by letter. ShuffleWord reorders letters until enough places
 * differ. The MutateWord overloads apply random substitutions, insertions and deletions through
 * PerformSingleMutation until an edit distance is reached or the dictionary finds no sub-words.
 * The last two methods find the longest run two words share and the longest end of one word that
 * starts the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gamelogic.Extensions;

namespace Gamelogic.Words
{
	[Version(1, 0, 0)]
	public static class WordAlgorithms
	{
		#region Metrics

		/// <summary>
		/// Null and empty are treated alike, so the distance is the other word's length; null and
		/// "cat" give 3.
		/// </summary>
		public static int LevenshteinDistance(Word a, Word b)
		{
			if(a == b)
			{
				return 0;
			}

			if(Word.IsNullOrEmpty(a))
			{
				if(Word.IsNullOrEmpty(b))
				{
					return 0;
				}

				return b.Length;
			}

			if(Word.IsNullOrEmpty(b))
			{
				return a.Length;
			}

			return LevenshteinDistanceImpl(a, b);
		}

		/// <summary>
		/// Keeps only two rows of the edit table. Row 0 holds distances for the first i letters of
		/// A, and row 1 is filled for i+1, each cell taking the cheapest of insert, delete or
		/// substitute. Tracing "ab" against "b" ends with row 1 = [2, 1], so the result is 1.
		/// </summary>
		private static int LevenshteinDistanceImpl(Word splitWordA, Word splitWordB)
		{
			if(splitWordA == null) throw new ArgumentNullException("splitWordA");
			if(splitWordB == null) throw new ArgumentNullException("splitWordB");

			int lengthA = splitWordA.Length;
			int lengthB = splitWordB.Length;

			var result = new int[2, lengthB + 1];

			for(int j = 0; j <= lengthB; j++)
			{
				result[0, j] = j;
			}

			for(int i = 0; i < lengthA; i++)
			{
				result[1, 0] = i + 1;

				for(int j = 0; j < lengthB; j++)
				{
					if(splitWordA[i] == splitWordB[j])
					{
						result[1, j + 1] = result[0, j];
					}
					else
					{
						result[1, j + 1] = Math.Min(Math.Min(result[1, j] + 1, result[0, j + 1] + 1), result[0, j] + 1);
					}
				}

				// The last row is not copied back, because the answer is read from row 1.
				if(i < lengthA - 1)
				{
					for(int k = 0; k <= lengthB; k++)
					{
						result[0, k] = result[1, k];
					}
				}
			}

			return result[1, lengthB];
		}

		/// <summary>
		/// Counts positions whose letters differ; words of different lengths throw
		/// InvalidOperationException.
		/// </summary>
		public static int HammingDistance(Word word1, Word word2)
		{
			if(word1 == null) throw new ArgumentNullException("word1");
			if(word2 == null) throw new ArgumentNullException("word2");

			if(word1 == word2)
			{
				return 0;
			}

			return HammingDistanceImpl(word1, word2);
		}

		public static int HammingDistanceImpl(Word splitWordA, Word splitWordB)
		{
			if(splitWordA == null) throw new ArgumentNullException("splitWordA");
			if(splitWordB == null) throw new ArgumentNullException("splitWordB");

			int lengthA = splitWordA.Length;
			int lengthB = splitWordB.Length;

			if(lengthA != lengthB)
			{
				throw new InvalidOperationException("Hamming distance is undefined for strings of different lengths");
			}

			int numMismatches = 0;

			for(int i = 0; i < lengthA; i++)
			{
				if(splitWordA[i] != splitWordB[i])
				{
					numMismatches++;
				}
			}

			return numMismatches;
		}

		#endregion

		#region Search

		public static Word ShuffleWord(Word word, int minHammingDistance, IRandom random)
		{
			if(word == null) throw new ArgumentNullException("word");

			if(word.Length == 0)
			{
				return Word.Empty;
			}

			List<string> wordLetters = word.ToList();
			int wordLength = word.Length;

			if(minHammingDistance > wordLength)
			{
				throw new ArgumentException("Minimum hamming distance cannot be larger than the length of the given word");
			}

			// A place of the most frequent letter can only change by taking one of the other
			// letters, so at most twice as many places as there are other letters can differ
			// ("aaa": none, "aab": two).
			int mostFrequentCount = wordLetters.GroupBy(letter => letter).Max(group => group.Count());

			if(minHammingDistance > 2 * (wordLength - mostFrequentCount))
			{
				throw new ArgumentException("Minimum hamming distance cannot be reached by shuffling the given word");
			}

			IList<string> shuffle = new List<string>(wordLetters);

			// Swaps random pairs, sometimes an index with itself, until enough places differ; the
			// check above makes that distance reachable.
			while(HammingDistance(word, new Word(shuffle)) < minHammingDistance)
			{
				int i = random.Next(wordLength);
				int j = random.Next(wordLength);

				string temp = shuffle[j];

				shuffle[j] = shuffle[i];
				shuffle[i] = temp;
			}

			return new Word(shuffle);
		}

		public static Word MutateWord(Word word, int minEditDistance, IWordAlphabet alphabet, IRandom random)
		{
			return MutateWord(word, minEditDistance, 2, alphabet, random);
		}

		/// <summary>
		/// wordLength is passed by ref so that each mutation's indices stay inside the current
		/// mutant. Deletions are allowed only while the length is above minWordLength, which the
		/// shorter overload sets to 2.
		/// </summary>
		public static Word MutateWord(Word word, int minEditDistance, int minWordLength, IWordAlphabet alphabet, IRandom random)
		{
			if(alphabet == null) throw new ArgumentNullException("alphabet");
			if(word == null) throw new ArgumentNullException("word");

			if(word.Length == 0)
			{
				return Word.Empty;
			}

			List<string> wordLetters = word.ToList();
			var mutant = new List<string>(wordLetters);
			int wordLength = wordLetters.Count;

			while(LevenshteinDistance(word, new Word(mutant)) < minEditDistance)
			{
				PerformSingleMutation(mutant, ref wordLength, alphabet, wordLength > minWordLength, random);
			}

			return new Word(mutant);
		}

		public static Word MutateWord(Word word, IWordDictionary dictionary, IRandom random)
		{
			return MutateWord(word, 2, dictionary, random);
		}

		public static Word MutateWord(Word word, int minWordLength, IWordDictionary dictionary, IRandom random)
		{
			if(dictionary == null) throw new ArgumentNullException("dictionary");
			if(word == null) throw new ArgumentNullException("word");

			if(word.Length == 0)
			{
				return Word.Empty;
			}

			// A word with no sub-words in the dictionary is returned unchanged; otherwise mutation
			// goes on until FindSubWords yields nothing for the mutant.
			if(!dictionary.FindSubWords(word).Any())
			{
				return word;
			}


			List<string> wordLetters = word.ToList();
			var mutant = new List<string>(wordLetters);
			int wordLength = wordLetters.Count;

			while(dictionary.FindSubWords(new Word(mutant)).Any())
			{
				PerformSingleMutation(mutant, ref wordLength, dictionary.Alphabet, wordLength > minWordLength, random);
			}

			return new Word(mutant);
		}

		/// <summary>
		/// Picks one of three edits at random. An insert may land after the last letter, and a
		/// delete does nothing when canRemove is false, so the caller's loop just tries again.
		/// </summary>
		private static void PerformSingleMutation(IList<string> word, ref int wordLength, IWordAlphabet alphabet, bool canRemove, IRandom random)
		{
			switch(random.Next(3))
			{
				case 0: //SUBSTITUTE
					int index = random.Next(wordLength);
					string character = alphabet.Letters.RandomItem(random);

					word[index] = character;
					break;

				case 1: //INSERT
					index = random.Next(wordLength + 1);
					character = alphabet.Letters.RandomItem(random);
					word.Insert(index, character);
					wordLength++;
					break;

				case 2: //DELETE
					if(canRemove)
					{
						index = random.Next(wordLength);
						word.RemoveAt(index);
						wordLength--;
					}

					break;
			}
		}

		//longest common substring
		public static IList<Word> LargestCommonSubstring(Word s1, Word s2)
		{
			// mat[i][j] is the length of the common run ending at s1[i] and s2[j]. A longer run
			// replaces the result list and an equal one is appended, so the same text can appear
			// twice: "abab" and "ab" give "ab" twice.
			int n = s1.Length, m = s2.Length;

			if(n == 0 || m == 0)
			{
				return new List<Word>();
			}

			int[][] mat = new int[n][];

			for(int i = 0; i < n; i++)
			{
				mat[i] = new int[m];
			}

			int lcs = 0;
			var result = new List<Word>();

			for(int i = 0; i < n; i++)
			{
				for(int j = 0; j < m; j++)
				{
					if(s1[i] == s2[j])
					{
						mat[i][j] = (i == 0 || j == 0) ? 1 : mat[i - 1][j - 1] + 1;

						if(mat[i][j] > lcs)
						{
							lcs = mat[i][j];
							result = new List<Word> { s1.Range(i - lcs + 1, i + 1) };
						}
						else if(mat[i][j] == lcs)
						{
							result.Add(s1.Range(i - lcs + 1, i + 1));
						}
					}
					else
					{
						mat[i][j] = 0;
					}
				}
			}

			return result;
		}

		public static Word LargestOverlap(Word s1, Word s2)
		{
			s1.ThrowIfNull("s1");
			s2.ThrowIfNull("s2");

			int n = s1.Length, m = s2.Length;

			if(n == 0 || m == 0)
			{
				return Word.Empty;
			}

			Word result = null;

			// Lengths are tried from short to long, so the last match is the longest end of s1
			// that starts s2; "hello" and "lollipop" give "lo".
			for(int i = 1; i <= Math.Min(n, m); i++)
			{
				Word front = s2.Range(0, i);
				Word back = s1.Range(n - i, n);

				if(back.AreSequencesEqual(front))
				{
					result = back;
				}
			}

			return result ?? Word.Empty;
		}

		#endregion
	}
}
