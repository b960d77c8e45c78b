/*
 * Loads words into an IWordDictionary from a text stream, one word per line, and looks words up in
 * it. Every LoadDictionary overload ends in the one taking a transformation: the filter factories
 * build a function that returns the line, or null to drop it. The loader then turns each surviving
 * line into a Word through the dictionary's alphabet before adding it.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Gamelogic.Extensions;
using UnityEngine;

namespace Gamelogic.Words.Dictionaries
{
	[Version(1, 0, 0)]
	public static class DictionaryExtensions
	{
		#region Reading From Files

		/// <summary>
		/// A null or empty pattern switches that test off. A line must match the inclusion pattern
		/// and must not match the exclusion pattern; with "^[a-z]+$" and "q", "cat" passes and
		/// "quit" returns null.
		/// </summary>
		public static Func<string, string> GetRegexFilter(string inclusionPattern, string exclusionPattern)
		{
			Regex includeRegex = !string.IsNullOrEmpty(inclusionPattern) ? new Regex(inclusionPattern) : null;
			Regex excludeRegex = !string.IsNullOrEmpty(exclusionPattern) ? new Regex(exclusionPattern) : null;

			return delegate(string s)
			{
				bool shouldInclude = true;

				if(shouldInclude && includeRegex != null && !includeRegex.IsMatch(s))
				{
					shouldInclude = false;
				}

				if(shouldInclude && excludeRegex != null && excludeRegex.IsMatch(s))
				{
					shouldInclude = false;
				}

				if(shouldInclude)
				{
					return s;
				}

				return null;
			};
		}

		/// <summary>
		/// Both bounds are inclusive: with 3 and 5, "cat" and "house" pass, while "at" and
		/// "kitchen" return null.
		/// </summary>
		public static Func<string, string> GetLengthFilter(int minLength, int maxLength)
		{
			return delegate(string s)
			{
				if(s.Length <= maxLength && s.Length >= minLength)
				{
					return s;
				}

				return null;
			};
		}

		public static void LoadDictionary(this IWordDictionary dictionary, Stream stream)
		{
			LoadDictionary(dictionary, stream, null);
		}

		public static void LoadDictionary(this IWordDictionary dictionary, Stream stream, string inclusionPattern, string exclusionPattern)
		{
			LoadDictionary(dictionary, stream, GetRegexFilter(inclusionPattern, exclusionPattern));
		}

		public static void LoadDictionary(this IWordDictionary dictionary, Stream stream, int minLength, int maxLength)
		{
			LoadDictionary(dictionary, stream, GetLengthFilter(minLength, maxLength));
		}

		public static void LoadDictionary(this IWordDictionary dictionary, Stream stream, string inclusionPattern, string exclusionPattern, int minLength, int maxLength)
		{
			// Length is tested first, and the regex test runs only on lines that survive it.
			LoadDictionary(dictionary, stream, delegate(string s)
			{
				var lengthFilter = GetLengthFilter(minLength, maxLength);
				s = lengthFilter(s);

				if(s != null)
				{
					var regexFilter = GetRegexFilter(inclusionPattern, exclusionPattern);
					s = regexFilter(s);
				}

				return s;
			});
		}


		/// <summary>
		/// With a null transformation every non-empty line is added as read. Disposing the reader
		/// also closes the stream.
		/// </summary>
		public static void LoadDictionary(this IWordDictionary dictionary, Stream stream, Func<string, string> transformation)
		{
			using(var reader = new StreamReader(stream))
			{
				while(!reader.EndOfStream)
				{
					string word = reader.ReadLine();

					if(transformation != null)
					{
						word = transformation(word);
					}

					if(!string.IsNullOrEmpty(word))
					{
						// An InvalidOperationException from building or adding the word is logged
						// and that line skipped, so one bad line does not stop the load.
						try
						{
							var splitWord = dictionary.Alphabet.CreateWord(word);
							dictionary.AddWord(splitWord);
						}
						catch(InvalidOperationException exception)
						{
							Utils.LogWarning("Failed to load word " + word + " with exception " + exception);
						}
					}
				}
			}
		}

		#endregion

		#region Get Words

		public static Word GetNearestWord(this IWordDictionary dictionary, string word)
		{
			return GetNearestWord(dictionary, dictionary.Alphabet.CreateWord(word));
		}

		public static Word GetNearestWord(this IWordDictionary dictionary, Word word)
		{
			// Scans every word in the dictionary and computes an edit distance to each one.
			return dictionary.MinBy(t => WordAlgorithms.LevenshteinDistance(t, word));
		}

		public static Word GetRandomWord(this IWordDictionary dictionary)
		{
			return dictionary.GetRandomWord(GLRandom.GetRandom());
		}

		#endregion
	}
}
