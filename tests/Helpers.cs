using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Gamelogic;
using Gamelogic.Words;
using Gamelogic.Words.Dictionaries;
using Xunit;

// The engine's scene, Time.timeScale and the console are shared static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gamelogic.Words.Tests
{
	/// <summary>
	/// A seeded source, so the tests repeat their draws.
	/// </summary>
	public class SeededRandom : IRandom
	{
		private readonly Random random;

		public SeededRandom(int seed)
		{
			random = new Random(seed);
		}

		public int Next(int maxValue)
		{
			return random.Next(maxValue);
		}

		public double NextDouble()
		{
			return random.NextDouble();
		}
	}

	public static class Helpers
	{
		public static readonly LatinAlphabet Alphabet = new LatinAlphabet();

		public static Word W(string text)
		{
			return Alphabet.CreateWord(text);
		}

		public static TrieDictionary Dictionary(params string[] words)
		{
			var dictionary = new TrieDictionary(Alphabet);

			foreach (var word in words)
			{
				dictionary.AddWord(word);
			}

			return dictionary;
		}

		public static Stream Lines(params string[] lines)
		{
			return new MemoryStream(Encoding.UTF8.GetBytes(string.Join("\n", lines)));
		}

		public static string[] Strings(IEnumerable<Word> words)
		{
			return words.Select(word => (string) word).OrderBy(word => word).ToArray();
		}

		/// <summary>
		/// Runs the action and returns what it wrote to the console.
		/// </summary>
		public static string Console(Action action)
		{
			var output = new StringWriter();
			var original = System.Console.Out;
			System.Console.SetOut(output);

			try
			{
				action();
			}
			finally
			{
				System.Console.SetOut(original);
			}

			return output.ToString();
		}
	}
}
