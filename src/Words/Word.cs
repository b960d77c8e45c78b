/*
 * Immutable sequence of letter strings, where one letter may span several characters, with
 * string-like operations built on it. Operations that change letters build a new instance, Clone
 * returns the same object, and Empty is a shared zero-letter word. Equality compares letters one
 * by one, while hashing and the implicit string conversion use the joined text. The Concat and
 * Copy helpers return strings by way of that conversion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Gamelogic.Words
{
	/// <summary>
	/// Class Word is immutable.
	/// </summary>
	[Immutable]
	[Version(1, 1, 0)]
	public sealed class Word: IEnumerable<string>, ICloneable, IEquatable<Word>
	{
		#region Fields
		public static readonly Word Empty = new Word();

		private readonly string[] letters;
		#endregion

		#region Constructors
		public Word()
		{
			letters = new string[0];
		}

		/// <summary>
		/// Wraps the whole string as one letter, so a multi-character string yields a one-letter
		/// word.
		/// </summary>
		public Word(string singleLetter) : this(new[] {singleLetter})
		{
		}

		/// <summary>
		/// Copies the sequence into a private array, so later changes to the source don't affect
		/// the word.
		/// </summary>
		public Word(IEnumerable<string> chars)
		{
			letters = chars.ToArray();
		}
		#endregion

		#region IEnumerable methods
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		#endregion

		#region Properties
		public string this[int index]
		{
			get { return letters[index]; }
		}

		public int Length
		{
			get { return letters.Length; }
		}
		#endregion

		#region Static Methods
		public IEnumerator<string> GetEnumerator()
		{
			return ((IEnumerable<string>) letters).GetEnumerator();
		}

		public static bool IsNullOrEmpty(Word word)
		{
			return word == null || word.Length == 0;
		}

		/// <summary>
		/// Builds a one-letter word and converts it back, so for non-null input the result equals
		/// the input string.
		/// </summary>
		public static string Copy(string word)
		{
			return new Word(word);
		}

		public static string Concat(Word word0, Word word1)
		{
			return word0 + word1;
		}

		public static string Concat(Word word0, Word word1, Word word2)
		{
			return word0 + word1 + word2;
		}

		public static string Concat(Word word0, Word word1, Word word2, Word word3)
		{
			return word0 + word1 + word2 + word3;
		}

		/// <summary>
		/// Joins the words left to right. An empty array gives an empty string, and a single
		/// element is returned as its text.
		/// </summary>
		public static string Concat(Word[] values)
		{
			if (values.Length == 0)
			{
				return Empty;
			}
			if (values.Length == 1)
			{
				return values[0];
			}

			var result = values[0];
			for (int i = 1; i < values.Length; i++)
			{
				result += values[i];
			}

			return result;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as Word);
		}

		/// <summary>
		/// Compares lengths, then each letter with ordinal string equality; null is never equal.
		/// </summary>
		public bool Equals(Word word)
		{
			if (ReferenceEquals(word, null))
			{
				return false;
			}

			if (Length != word.Length)
			{
				return false;
			}

			for (int i = 0; i < Length; i++)
			{
				if (letters[i] != word.letters[i])
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Hashes the joined text, so equal words share a hash. Words that split the same text
		/// differently, such as one two-character letter versus two letters, collide but stay
		/// unequal.
		/// </summary>
		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}

		public object Clone()
		{
			return this;
		}
		#endregion

		#region Methods
		public override string ToString()
		{
			// Joins letters in order. The empty check is needed because Aggregate without a seed
			// throws on an empty sequence.
			return letters.Any() ? letters.Aggregate((s, t) => s + t) : string.Empty;
		}

		public Word ToUpper()
		{
			return new Word(letters.Select(s => s.ToUpper()));
		}

		public Word ToLower()
		{ 
			return new Word(letters.Select(s => s.ToLower()));
		}

		/// <summary>
		/// Copies letters from startIndex up to but not including endIndex. Out-of-range indices
		/// throw from the array access.
		/// </summary>
		public Word Range(int startIndex, int endIndex)
		{
			var chars = new List<string>();

			for (int i = startIndex; i < endIndex; i++)
			{
				chars.Add(letters[i]);
			}

			return new Word(chars);
		}

		public Word Substring(int startIndex)
		{
			return Range(startIndex, Length);
		}

		public Word Substring(int startIndex, int count)
		{
			var chars = new List<string>();

			for (int i = startIndex; i < startIndex + count; i++)
			{
				chars.Add(letters[i]);
			}

			return new Word(chars);
		}

		public int IndexOf(string letter)
		{
			letter.ThrowIfNull("letter");

			for (int i = 0; i < letters.Length; i++)
			{
				if (letter == letters[i])
				{
					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// Returns the first index where word occurs as a contiguous run of letters, or -1. Each
		/// candidate start compares all of word's letters before deciding, and an empty word
		/// matches at 0.
		/// </summary>
		public int IndexOf(Word word)
		{
			word.ThrowIfNull("word");

			var length = word.Length;

			for (int i = 0; i <= letters.Length - length; i++)
			{
				var found = true;

				for (int j = 0; j < length; j++)
				{
					if (word[j] != letters[i + j])
					{
						found = false;
					}
				}

				if (found)
				{
					return i;
				}
			}

			return -1;
		}

		public bool StartsWith(Word value)
		{
			value.ThrowIfNull("value");

			if (value.Length > Length)
			{
				return false;
			}

			for (int i = 0; i < value.Length; i++)
			{
				if (value[i] != letters[i])
				{
					return false;
				}
			}

			return true;
		}

		public bool EndsWith(Word value)
		{
			value.ThrowIfNull("value");

			if (value.Length > Length)
			{
				return false;
			}

			var offset = Length - value.Length;

			for (int i = 0; i < value.Length; i++)
			{
				if (value[i] != letters[offset + i])
				{
					return false;
				}
			}

			return true;
		}

		public Word Insert(int startIndex, Word value)
		{
			Word result0 = Range(0, startIndex);
			Word result1 = Range(startIndex, Length);

			return result0 + value + result1;
		}

		public Word Remove(int startIndex, int count)
		{
			Word result0 = Substring(0, startIndex);
			Word result1 = Substring(startIndex + count);

			return result0 + result1;
		}

		/// <summary>
		/// Keeps only the first startIndex letters.
		/// </summary>
		public Word Remove(int startIndex)
		{
			return Substring(0, startIndex);
		}

		public Word Replace(string oldLetter, string newLetter)
		{
			var result = new string[Length];

			for (int i = 0; i < Length; i++)
			{
				result[i] = letters[i] == oldLetter ? newLetter : letters[i];
			}

			return new Word(result);
		}

		/// <summary>
		/// Replaces every non-overlapping occurrence from left to right, resuming the search after
		/// the inserted text so newWord is not rescanned. For example, replacing A with AA in ABA
		/// gives AABAA. A null or empty oldWord returns this word unchanged.
		/// </summary>
		public Word Replace(Word oldWord, Word newWord)
		{
			var index = IsNullOrEmpty(oldWord) ? -1 : IndexOf(oldWord);
			Word result = this;

			while (index != -1)
			{
				result = result.Substring(0, index) + newWord + result.Substring(index + oldWord.Length);
				var searchStart = index + newWord.Length;
				index = result.Substring(searchStart).IndexOf(oldWord);

				if (index != -1)
				{
					index += searchStart;
				}
			}

			return result;
		}

		/// <summary>
		/// Concatenates the two letter arrays; both operands must be non-null.
		/// </summary>
		public static Word operator +(Word word0, Word word1)
		{
			var result = new string[word0.Length + word1.Length];

			for (int i = 0; i < word0.Length; i++)
			{
				result[i] = word0[i];
			}

			for (int i = 0; i < word1.Length; i++)
			{
				result[i + word0.Length] = word1[i];
			}

			return new Word(result);
		}

		/// <summary>
		/// Uses object.Equals, which handles null operands before calling the Word comparison.
		/// </summary>
		public static bool operator ==(Word word0, Word word1)
		{
			return Equals(word0, word1);
		}

		public static bool operator !=(Word word0, Word word1)
		{
			return !Equals(word0, word1);
		}

		/// <summary>
		/// Joins the letters into plain text, which lets a Word be passed where a string is
		/// expected.
		/// </summary>
		public static implicit operator string(Word word)
		{
			return word.ToString();
		}
		#endregion
	}
}
