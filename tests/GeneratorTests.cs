/*
 * Checks the random word, shuffle, mutation and letter generators and the word metrics, using
 * seeded sources so each draw repeats from run to run. Alphagrams and distances show that shuffles
 * keep their letters and move enough of them, and that mutations reach the asked edit distance.
 * The letter tests check that draws follow uniform, sample-based, weighted or pair frequencies
 * within a tolerance around the expected counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gamelogic.Words.Dictionaries;
using Xunit;
using static Gamelogic.Words.Tests.Helpers;

namespace Gamelogic.Words.Tests
{
	public class RandomWordTests
	{
		private readonly TrieDictionary dictionary = Dictionary("a", "at", "cat", "car", "cart", "dog");

		[Fact]
		public void RandomWordsComeFromTheDictionary()
		{
			var random = new SeededRandom(1);
			// With this seed, 300 draws from six words are enough for every word to appear.
			var drawn = Enumerable.Range(0, 300).Select(i => dictionary.GetRandomWord(random)).ToList();
			var generator = new WordGenerator(dictionary, random);

			Assert.Equal(Strings(dictionary), Strings(drawn.Distinct()));
			Assert.NotNull(dictionary.Lookup(dictionary.GetRandomWord()));
			Assert.NotNull(dictionary.Lookup(generator.Next()));
			// An empty dictionary gives null rather than throwing.
			Assert.Null(Dictionary().GetRandomWord(random));
		}
	}

	public class WordAlgorithmTests
	{
		[Fact]
		public void MetricsGiveKnownValues()
		{
			Assert.Equal(3, WordAlgorithms.LevenshteinDistance(W("kitten"), W("sitting")));
			// From the empty word every letter is an insertion, so the distance equals the other
			// word's length.
			Assert.Equal(2, WordAlgorithms.LevenshteinDistance(Word.Empty, W("ab")));
			Assert.Equal(1, WordAlgorithms.LevenshteinDistance(W("cat"), W("cut")));
			// Hamming distance counts the differing positions: a/o and t/g give 2. Words of
			// different lengths throw.
			Assert.Equal(2, WordAlgorithms.HammingDistance(W("cat"), W("cog")));
			Assert.Throws<InvalidOperationException>(() => WordAlgorithms.HammingDistance(W("cat"), W("cart")));
			Assert.Equal(new[] {W("bcd")}, WordAlgorithms.LargestCommonSubstring(W("abcde"), W("xbcdy")));
			// Ties are all returned, as "ab" and "cd" both have length 2.
			Assert.Equal(new[] {W("ab"), W("cd")}, WordAlgorithms.LargestCommonSubstring(W("abcd"), W("cdab")));
			// The overlap is the longest ending of the first word that also starts the second.
			// When there is none, the result is Word.Empty.
			Assert.Equal(W("lo"), WordAlgorithms.LargestOverlap(W("hello"), W("lord")));
			Assert.Equal(Word.Empty, WordAlgorithms.LargestOverlap(W("cat"), W("dog")));
		}

		[Fact]
		public void ShufflesKeepTheLettersAndMoveAtLeastTheAskedNumber()
		{
			var random = new SeededRandom(2);
			var shuffle = WordAlgorithms.ShuffleWord(W("letters"), 5, random);
			var generated = new ShuffleGenerator(Dictionary("planets"), random).Next();

			// Equal alphagrams mean the shuffle kept exactly the same letters.
			Assert.Equal(Alphabet.GetAlphagram(W("letters")), Alphabet.GetAlphagram(shuffle));
			Assert.True(WordAlgorithms.HammingDistance(W("letters"), shuffle) >= 5);
			Assert.Equal(Alphabet.GetAlphagram(W("planets")), Alphabet.GetAlphagram(generated));
			Assert.True(WordAlgorithms.HammingDistance(W("planets"), generated) >= 3);
			// Asking for more moved positions than the word has letters throws.
			Assert.Throws<ArgumentException>(() => WordAlgorithms.ShuffleWord(W("cat"), 4, random));

			// "aab" can differ in two places at most; a shuffle that looked for three would not end.
			var unreachable = Task.Run(() => WordAlgorithms.ShuffleWord(W("aab"), 3, random));
			// If the shuffle were still running after ten seconds, Wait would return false and the
			// assertion would fail instead of the test hanging. An argument check ends the task at
			// once, and Wait rethrows its exception wrapped in an AggregateException.
			Assert.IsType<ArgumentException>(Assert.Throws<AggregateException>(() => unreachable.Wait(TimeSpan.FromSeconds(10))).InnerException);
		}

		[Fact]
		public void MutationsReachTheAskedEditDistance()
		{
			var random = new SeededRandom(3);
			var mutant = WordAlgorithms.MutateWord(W("house"), 3, Alphabet, random);
			var generated = new MutationGenerator(Dictionary("planets"), random).Next();

			Assert.True(WordAlgorithms.LevenshteinDistance(W("house"), mutant) >= 3);
			Assert.True(WordAlgorithms.LevenshteinDistance(W("planets"), generated) >= 3);
		}

		[Fact]
		public void MutatingByDictionaryLeavesNoSubWord()
		{
			var dictionary = Dictionary("at", "cat", "car", "art");
			var mutant = WordAlgorithms.MutateWord(W("cart"), dictionary, new SeededRandom(4));

			Assert.Empty(dictionary.FindSubWords(mutant));
			// A word that holds no dictionary sub-word comes back unchanged.
			Assert.Equal(W("xyz"), WordAlgorithms.MutateWord(W("xyz"), dictionary, new SeededRandom(4)));
		}
	}

	public class LetterGeneratorTests
	{
		private static readonly LatinAlphabet abc = new LatinAlphabet(new[] {"a", "b", "c"});

		/// <summary>
		/// Counts how often each letter appears in the given number of draws.
		/// </summary>
		private static Dictionary<string, int> Count(LetterGenerator generator, int draws)
		{
			return Enumerable.Range(0, draws).Select(i => generator.Next())
				.GroupBy(letter => letter).ToDictionary(group => group.Key, group => group.Count());
		}

		[Fact]
		public void AlphabetLettersAreDrawnUniformly()
		{
			var counts = Count(new LetterGenerator(abc, new SeededRandom(5)), 3000);

			Assert.Equal(new[] {"a", "b", "c"}, counts.Keys.OrderBy(k => k));
			// Each of three letters should come up about 1000 times in 3000 draws.
			Assert.All(counts.Values, count => Assert.InRange(count, 850, 1150));
		}

		[Fact]
		public void SampleLettersAreDrawnAsOftenAsTheyOccur()
		{
			var counts = Count(new LetterGenerator(new[] {W("aab"), W("a")}, new SeededRandom(6)), 4000);

			Assert.Equal(new[] {"a", "b"}, counts.Keys.OrderBy(k => k));
			// Three of the four sample letters are "a", so about 3000 of 4000 draws should be "a".
			Assert.InRange(counts["a"], 2850, 3150);
		}

		[Fact]
		public void LetterFrequenciesWeighTheDraws()
		{
			// Weights of 1, 0 and 3 give b no draws and c three quarters of them, about 3000.
			var counts = Count(new LetterGenerator(abc, new[] {1f, 0f, 3f}, new SeededRandom(7)), 4000);

			Assert.False(counts.ContainsKey("b"));
			Assert.InRange(counts["c"], 2850, 3150);
			// Two weights for three letters throw.
			Assert.Throws<InvalidOperationException>(() => new LetterGenerator(abc, new[] {1f, 2f}));
		}

		[Fact]
		public void PairFrequenciesWeighEachLetterByThePreviousOne()
		{
			var generator = new LetterGenerator(Alphabet, LatinAlphabet.letterPairFrequencies, new SeededRandom(8));
			var letters = Enumerable.Range(0, 20000).Select(i => generator.Next()).ToList();
			var pairs = letters.Zip(letters.Skip(1), (first, second) => new {first, second}).ToList();
			var index = Alphabet.Letters;

			// The table's row is indexed by the first letter of a pair and its column by the
			// second. Every drawn pair must have a positive entry.
			Assert.All(pairs, pair => Assert.True(
				LatinAlphabet.letterPairFrequencies[index.IndexOf(pair.first)][index.IndexOf(pair.second)] > 0));
			Assert.Contains(pairs, pair => pair.first == "q");
			Assert.All(pairs.Where(pair => pair.first == "q"), pair => Assert.Equal("u", pair.second));
		}
	}
}
