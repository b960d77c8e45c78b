/*
 * Pins down letter-level behaviour. Text splits into letters, with a merged "qu", wildcards and
 * spaces as special cases, and settings choose the alphabet. Words compare in the alphabet's
 * letter order, and wildcards match as search needs. Word's string-like operations count positions
 * in letters, and Word equality compares letters, not text.
 */
using System;
using Gamelogic.Words;
using Xunit;
using static Gamelogic.Words.Tests.Helpers;

namespace Gamelogic.Words.Tests
{
	public class AlphabetTests
	{
		[Fact]
		public void CreateWordSplitsIntoTheAlphabetsLetters()
		{
			// The merged alphabet keeps "qu" as one letter, so "quit" gives three letters. The
			// default splits "Quit" into four lowercase ones.
			var merged = new LatinAlphabet(LatinAlphabet.mergedQUEnglishAlphabet);

			Assert.Equal(new[] {"q", "u", "i", "t"}, Alphabet.CreateWord("Quit"));
			Assert.Equal(new[] {"qu", "i", "t"}, merged.CreateWord("quit"));
		}

		[Fact]
		public void WildcardsAndSpacesBecomeLettersOrAreSkippedOnlyWhenAsked()
		{
			// Wildcards are letters by default. With both flags false, "c?t" is rejected; with
			// both true, the space in "a b" is skipped. Unknown characters such as '#' always
			// throw.
			Assert.Equal(new[] {"c", "?", "*", "+"}, Alphabet.CreateWord("c?*+"));
			Assert.Throws<InvalidOperationException>(() => Alphabet.CreateWord("c?t", false, false));

			Assert.Equal(new[] {"a", "b"}, Alphabet.CreateWord("a b", true, true));
			Assert.Throws<InvalidOperationException>(() => Alphabet.CreateWord("a b"));
			Assert.Throws<InvalidOperationException>(() => Alphabet.CreateWord("c#t"));
		}

		[Fact]
		public void SettingsPickTheAlphabet()
		{
			var custom = new[] {"x", "y"};

			Assert.Same(LatinAlphabet.defaultEnglishAlphabet, new AlphabetSettings().GetAlphabet());
			Assert.Same(LatinAlphabet.mergedQUEnglishAlphabet,
				new AlphabetSettings {alphabetType = AlphabetType.MergedQUEnglish}.GetAlphabet());
			Assert.Same(custom, new AlphabetSettings {alphabetType = AlphabetType.Custom, customAlphabet = custom}.GetAlphabet());
		}

		[Fact]
		public void CompareIsLexicographicAndFollowsTheLetterOrder()
		{
			var reversed = new LatinAlphabet(new[] {"b", "a"});

			// The test expects 2 for c against a, not just a positive sign.
			Assert.Equal(2, Alphabet.LetterCompare("c", "a"));
			// A prefix sorts before its extensions, and "ab" sorts before "b" because the first
			// letters decide.
			Assert.True(Alphabet.Compare(W("a"), W("ab")) < 0);
			Assert.True(Alphabet.Compare(W("ab"), W("a")) > 0);
			Assert.True(Alphabet.Compare(W("ab"), W("b")) < 0);
			Assert.Equal(0, Alphabet.Compare(W("ab"), W("ab")));
			// In the reversed alphabet b precedes a, so "ab" now sorts after "b".
			Assert.True(reversed.Compare(reversed.CreateWord("ab"), reversed.CreateWord("b")) > 0);
		}

		[Fact]
		public void WildcardsMatchAsTheSearchNeeds()
		{
			bool consume;

			// '?' matches one letter and consumes it. '*' and '+' match without consuming, and
			// only '*' may match zero letters.
			Assert.True(Alphabet.IsCharacterMatch("x", "?", out consume) && consume);
			Assert.True(Alphabet.IsCharacterMatch("x", "*", out consume) && !consume);
			Assert.True(Alphabet.IsCharacterMatch("x", "+", out consume) && !consume);
			Assert.False(Alphabet.IsCharacterMatch("x", "y", out consume));
			Assert.True(Alphabet.IsZeroWidthMatch("*"));
			Assert.False(Alphabet.IsZeroWidthMatch("+"));
			// The alphagram is the letters in sorted order: tea gives aet.
			Assert.Equal(W("aet"), Alphabet.GetAlphagram(W("tea")));
		}
	}

	public class WordTests
	{
		[Fact]
		public void WordOperationsWorkOnLetters()
		{
			var word = W("scatter");

			// Range(1, 4) excludes its end: letters 1 to 3 of s,c,a,t,t,e,r are c,a,t.
			// Substring(2, 2) takes a start and a length.
			Assert.Equal(W("cat"), word.Range(1, 4));
			Assert.Equal(W("tter"), word.Substring(3));
			Assert.Equal(W("at"), word.Substring(2, 2));
			Assert.Equal(3, word.IndexOf("t"));
			Assert.Equal(1, word.IndexOf(W("cat")));
			Assert.Equal(-1, word.IndexOf(W("dog")));
			Assert.True(word.StartsWith(W("sca")));
			Assert.False(word.StartsWith(W("scatters")));
			Assert.True(word.EndsWith(W("ter")));
			Assert.False(word.EndsWith(W("tea")));
			Assert.Equal(W("scxatter"), word.Insert(2, W("x")));
			Assert.Equal(W("ster"), word.Remove(1, 3));
			Assert.Equal(W("sc"), word.Remove(2));
			Assert.Equal(W("scaxxer"), word.Replace("t", "x"));
			// Replacement runs left to right without overlap: aaa becomes b followed by the
			// remaining a.
			Assert.Equal(W("ba"), W("aaa").Replace(W("aa"), W("b")));
			// Concat returns a string, while + returns a Word.
			Assert.Equal("scatterme", Word.Concat(word, W("me")));
			Assert.Equal("abc", Word.Concat(new[] {W("a"), W("b"), W("c")}));
			Assert.Equal(W("scatterme"), word + W("me"));
			Assert.Equal(new[] {"S", "C", "A", "T", "T", "E", "R"}, word.ToUpper());
			Assert.Equal(word, word.ToUpper().ToLower());
			Assert.Equal("scatter", (string) word);
		}

		[Fact]
		public void EqualityComparesLettersNotText()
		{
			// Both words print as "qu", yet they compare unequal, so equality follows the letters,
			// not the text.
			var twoLetters = new Word(new[] {"q", "u"});
			var oneLetter = new Word("qu");

			Assert.True(twoLetters == W("qu"));
			Assert.False(twoLetters == oneLetter);
			Assert.Equal((string) twoLetters, (string) oneLetter);
			// Equals(null) is false, and == accepts a null Word on either side.
			Assert.False(W("cat").Equals(null));
			Assert.True((Word) null == null);
		}
	}
}
