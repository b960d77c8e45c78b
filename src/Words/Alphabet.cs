/*
 * Turns strings into Word values by cutting them into this alphabet's letters, which may be longer
 * than one character, as with "qu" in mergedQUEnglishAlphabet. Constructors copy the letter list
 * and then call InitLetterOrders, so the letterOrder map is ready before LetterCompare or Compare
 * use it. CreateWord can also turn '?', '*' and '+' into wildcard tokens, and IsCharacterMatch and
 * IsZeroWidthMatch say how a pattern matcher should treat those tokens. Compare orders whole words
 * letter by letter using each letter's position in the list.
 */
using System.Collections.Generic;
using System.Linq;
using Gamelogic.Grids;

namespace Gamelogic.Words
{
    [Version(1, 0, 0)]
	public class LatinAlphabet : IWordAlphabet
    {
        #region Constructors
        public LatinAlphabet()
        {
			alphabet = new List<string>(defaultEnglishAlphabet);
            InitLetterOrders();
        }

		/// <summary>
		/// The given sequence is copied into a new list, so later changes to the caller's
		/// collection do not affect this alphabet.
		/// </summary>
		public LatinAlphabet(IEnumerable<string> alphabet)
		{
			this.alphabet = new List<string>(alphabet);
			InitLetterOrders();
		}
        #endregion

        #region Implementation of IWordAlphabet
        public static readonly string[] defaultEnglishAlphabet =
        {
            "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u",
            "v", "w", "x", "y", "z"
        };

        /// <summary>
        /// Same as defaultEnglishAlphabet except that "qu" takes the place of "q", so a lone "q" in
        /// the input cannot be split with this alphabet.
        /// </summary>
        public readonly static string[] mergedQUEnglishAlphabet =
        {
            "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "qu", "r", "s", "t", "u",
            "v", "w", "x", "y", "z"
        };

        /// <summary>
        /// Holds 26 entries, one per position of defaultEnglishAlphabet; letterPairFrequencies
        /// holds 26 rows of 26 entries.
        /// </summary>
        public static float[] letterFrequencies = {
										14810f, 2715f, 4943f, 7874f, 21912f, 4200f, 3693f, 10795f, 13317f, 188f, 1257f,
										7253f, 4761f, 12666f, 14003f, 3316f, 205f, 10977f, 11450f, 16587f, 5246f, 2019f, 3819f, 315f, 3853f, 128f
										};

		public static float[][] letterPairFrequencies = new[]{
		new[]{1f,20f,33f,52f,0f,12f,18f,5f,39f,1f,12f,57f,26f,181f,1f,20f,1f,75f,95f,104f,9f,20f,13f,1f,26f,1f},
		new[]{11f,1f,0f,0f,47f,0f,0f,0f,6f,1f,0f,17f,0f,0f,19f,0f,0f,11f,2f,1f,21f,0f,0f,0f,11f,0f},
		new[]{31f,0f,4f,0f,38f,0f,0f,38f,10f,0f,18f,9f,0f,0f,45f,0f,1f,11f,1f,15f,7f,0f,0f,0f,1f,0f},
		new[]{48f,20f,9f,13f,57f,11f,7f,25f,50f,3f,1f,11f,14f,16f,41f,6f,0f,14f,35f,56f,10f,2f,19f,0f,10f,0f},
		new[]{110f,23f,45f,126f,48f,30f,15f,33f,41f,3f,5f,55f,47f,111f,33f,28f,2f,169f,115f,83f,6f,24f,50f,9f,26f,0f},
		new[]{25f,2f,3f,2f,20f,11f,1f,8f,23f,1f,0f,8f,5f,1f,40f,2f,0f,16f,5f,37f,8f,0f,3f,0f,2f,0f},
		new[]{24f,3f,2f,2f,28f,3f,4f,35f,18f,1f,0f,7f,3f,4f,23f,1f,0f,12f,9f,16f,7f,0f,5f,0f,1f,0f},
		new[]{114f,2f,2f,1f,302f,2f,1f,6f,97f,0f,0f,2f,3f,1f,49f,1f,0f,8f,5f,32f,8f,0f,4f,0f,4f,0f},
		new[]{10f,5f,32f,33f,23f,17f,25f,6f,1f,1f,8f,37f,37f,179f,24f,6f,0f,27f,86f,93f,1f,14f,7f,2f,0f,2f},
		new[]{2f,0f,0f,0f,2f,0f,0f,0f,3f,0f,0f,0f,0f,0f,3f,0f,0f,0f,0f,0f,8f,0f,0f,0f,0f,0f},
		new[]{6f,1f,1f,1f,29f,1f,0f,2f,14f,0f,0f,2f,1f,9f,4f,0f,0f,0f,5f,4f,1f,0f,2f,0f,2f,0f},
		new[]{40f,3f,2f,36f,64f,10f,1f,4f,47f,0f,3f,56f,4f,2f,41f,3f,0f,2f,11f,15f,8f,3f,5f,0f,31f,0f},
		new[]{44f,7f,1f,1f,68f,2f,1f,3f,25f,0f,0f,1f,5f,2f,29f,11f,0f,3f,10f,9f,8f,0f,4f,0f,18f,0f},
		new[]{40f,7f,25f,146f,66f,8f,92f,16f,33f,2f,8f,9f,7f,8f,60f,4f,1f,3f,33f,106f,6f,2f,12f,0f,11f,0f},
		new[]{16f,12f,13f,18f,5f,80f,7f,11f,12f,1f,13f,26f,48f,106f,36f,15f,0f,84f,28f,57f,115f,12f,46f,0f,5f,1f},
		new[]{23f,1f,0f,0f,30f,1f,0f,3f,12f,0f,0f,15f,1f,0f,21f,10f,0f,18f,5f,11f,6f,0f,1f,0f,1f,0f},
		new[]{0f,0f,0f,0f,0f,0f,0f,0f,0f,0f,0f,0f,0f,0f,0f,0f,0f,0f,0f,0f,9f,0f,0f,0f,0f,0f},
		new[]{50f,7f,10f,20f,133f,8f,10f,12f,50f,1f,8f,10f,14f,16f,55f,6f,0f,14f,37f,42f,12f,4f,11f,0f,21f,0f},
		new[]{67f,11f,17f,7f,74f,11f,4f,50f,49f,2f,6f,13f,12f,10f,57f,20f,2f,4f,43f,109f,20f,2f,24f,0f,4f,0f},
		new[]{59f,10f,11f,7f,75f,9f,3f,330f,76f,1f,2f,17f,11f,7f,115f,4f,0f,28f,34f,56f,17f,1f,31f,0f,16f,0f},
		new[]{7f,5f,12f,7f,7f,2f,14f,2f,8f,0f,1f,34f,8f,36f,1f,16f,0f,44f,35f,48f,0f,0f,2f,0f,1f,0f},
		new[]{5f,0f,0f,0f,65f,0f,0f,0f,11f,0f,0f,0f,0f,0f,4f,0f,0f,0f,0f,0f,0f,0f,0f,0f,1f,0f},
		new[]{66f,1f,1f,2f,39f,1f,0f,44f,39f,0f,0f,2f,1f,12f,29f,0f,0f,3f,4f,4f,1f,0f,2f,0f,1f,0f},
		new[]{1f,0f,2f,0f,1f,0f,0f,0f,2f,0f,0f,0f,0f,0f,0f,3f,0f,0f,0f,3f,0f,0f,0f,0f,0f,0f},
		new[]{18f,7f,6f,6f,14f,7f,3f,10f,11f,1f,1f,4f,6f,3f,36f,4f,0f,3f,19f,20f,1f,1f,12f,0f,2f,0f},
		new[]{1f,0f,0f,0f,3f,0f,0f,0f,1f,0f,0f,0f,0f,0f,0f,0f,0f,0f,0f,0f,0f,0f,0f,0f,0f,0f}
				};

		/// <summary>
		/// These single-character strings are the wildcard tokens that CreateWord emits and
		/// IsCharacterMatch interprets.
		/// </summary>
		private const string One_ = "?";
		private const string OneOrMore_ = "+";
		private const string ZeroOrMore_ = "*";

		private static readonly Word One = new Word(One_);
        private static readonly Word OneOrMore = new Word(OneOrMore_);
        private static readonly Word ZeroOrMore = new Word(ZeroOrMore_);
        #endregion

        #region Private variables
        private readonly List<string> alphabet;
		/// <summary>
		/// Maps each letter to its index in alphabet. It is filled once at construction, so changes
		/// made later through Letters are not reflected here.
		/// </summary>
		private Dictionary<string, int> letterOrder;
        #endregion

        #region Methods

        /// <summary>
        /// If a letter appears twice in the list, the later index overwrites the earlier one.
        /// </summary>
        private void InitLetterOrders()
        {
			letterOrder = new Dictionary<string, int>();
            
			for (var i = 0; i < alphabet.Count; i++)
                letterOrder[alphabet[i]] = i;
        }

        private void SortAlphabet()
        {
            // first sort by lengths
            alphabet.Sort((a, b) =>
            {
                // Shorter strings sort first, and strings of equal length sort by ordinal
                // character comparison, so "z" comes before "qu".
                if (a.Length != b.Length) return a.Length - b.Length;

                return string.Compare(a, b, System.StringComparison.Ordinal);
            }
            );
        }

		#endregion

        #region IWordAlphabet Members

        /// <summary>
        /// Returns the internal list itself, not a copy.
        /// </summary>
        public IList<string> Letters => alphabet;

		[System.Obsolete] 
		public string GetRandomLetter()
		{
			// Picks any entry of the alphabet with equal chance, including multi-character
			// letters.
			return alphabet[GLRandom.GlobalRandom.Next(alphabet.Count)];
		}
		
		[System.Obsolete]
		public IList<string> SplitChars(Word word, bool splitSearchChars, bool ignoreSpaces)
		{
			return CreateWord(word.ToString(), splitSearchChars, ignoreSpaces).ToList();
		}

		public Word CreateWord(string word)
		{
			// Wildcards are recognised and spaces are not skipped, so a space throws unless the
			// alphabet contains " ".
			return CreateWord(word, true, false);
		}


		/// <summary>
		/// Tokenises greedily from left to right. At each position the first alphabet entry, in
		/// list order, that matches the text is taken, not the longest one. For example, "Queen"
		/// with the merged alphabet is lowercased, and at position 0 "qu" is the first entry that
		/// matches, giving qu, e, e, n. An empty string gives an empty Word.
		/// </summary>
		public Word CreateWord(string word, bool splitSearchChars, bool ignoreSpaces)
        {
            var result = new List<string>(word.Length);

            var i = 0;
            var length = word.Length;

            // Lowercasing means alphabet entries must themselves be lowercase, or they will never
            // match.
            var lowerCaseWord = word.ToLowerInvariant();

            while(i < length)
            {
                var remainingChars = length - i;

                string matchedLetter = null;


                if(splitSearchChars)
                {
                    switch(lowerCaseWord[i])
                    {
                        case '?':
                            matchedLetter = One_;
                            break;
                        case '*':
                            matchedLetter = ZeroOrMore_;
                            break;
                        case '+':
                            matchedLetter = OneOrMore_;
                            break;

                    }

                }

                // This check comes after the wildcard switch but before the alphabet scan, so a
                // skipped space never reaches the lookup and never throws.
                if(ignoreSpaces && lowerCaseWord[i] == ' ')
                {
                    i++;
                    continue;
                }


                if(matchedLetter == null)
				{
					string remainingWord = null;

					for(var letterIndex = 0; letterIndex < alphabet.Count; letterIndex++)
                    {
                        var letter = alphabet[letterIndex];

                        if(letter.Length > remainingChars) continue;

                        // The substring is cached and rebuilt only when the letter length changes,
                        // which saves work because lists of single-character letters reuse one
                        // substring.
                        if (remainingWord == null || letter.Length != remainingWord.Length)
                            remainingWord = lowerCaseWord.Substring(i, letter.Length);

                        if(remainingWord.Equals(letter))
                        {
                            matchedLetter = letter;

                            break;
                        }
                    }
                }

                if(matchedLetter != null)
                {
                    result.Add(matchedLetter);
                    i += matchedLetter.Length;
                }
                else
                {
                    // A position that matches neither a wildcard nor any entry of the alphabet
                    // aborts the whole word, and no partial result is returned.
                    throw new System.InvalidOperationException("Word contains character "
					+ lowerCaseWord[i] +
                                                               " that is not known to our alphabet.");
                }
            }

            return new Word(result);
        }

	    public bool IsZeroWidthMatch(string matchingChar)
	    {
		    // Only "*" counts as zero-width. "+" is reported by IsCharacterMatch as non-consuming
		    // but still needs at least one character.
		    return matchingChar.Equals(ZeroOrMore.ToString());
	    }

	    /// <summary>
	    /// The consume output tells the caller whether the input character is used up. "?" matches
	    /// one character and consumes it. "*" and "+" match without consuming, so the pattern token
	    /// can repeat. Any other token must equal the character exactly.
	    /// </summary>
	    public bool IsCharacterMatch(string character, string matchingChar, out bool consume)
	    {
		    if(matchingChar.Equals(One.ToString()))
		    {
			    consume = true;
			    return true;
		    }

		    if(matchingChar.Equals(ZeroOrMore.ToString()) 
				|| matchingChar.Equals(OneOrMore.ToString()))
		    {
			    consume = false;
			    return true;
		    }

		    consume = true;
		    return character.Equals(matchingChar);
	    }

        /// <summary>
        /// The result is the difference of the two indices, not just -1, 0 or 1. With the default
        /// alphabet, "c" against "a" gives 2. A letter not in the alphabet makes the dictionary
        /// lookup throw KeyNotFoundException.
        /// </summary>
        public int LetterCompare(string letter1, string letter2)
        {
            return letterOrder[letter1] - letterOrder[letter2];
        }

		/// <summary>
		/// Lexicographic comparison for words of the alphabet, by its letter order.
		/// </summary>
	    public int Compare(Word s1, Word s2)
	    {
		    s1.ThrowIfNull("s1");
		    s2.ThrowIfNull("s2");

		    var commonLength = UnityEngine.Mathf.Min(s1.Length, s2.Length);

			for(int i = 0; i < commonLength; i++)
			{
				// The first differing letter decides the order, and its index difference is
				// returned as is.
				var weight = LetterCompare(s1.ElementAt(i), s2.ElementAt(i));

				if(weight != 0) return weight;
			}

		    if(s1.Length == s2.Length) return 0;

		    // When one word is a prefix of the other, the shorter word orders first: "ab" against
		    // "a" gives 1.
		    if(s1.Length > commonLength) return 1;

		    return -1;
	    }

	    #endregion
	}

    [Version(1, 0, 0)]
    public static class AlphabetExtensions
    {
        /// <summary>
        /// Sorts the letters with the default comparer of their type, not by this alphabet's letter
        /// order. Two words that are anagrams of each other give the same alphagram.
        /// </summary>
        public static Word GetAlphagram(this IWordAlphabet alphabet, Word word)
        {
            var letters = word.ToArray();

            System.Array.Sort(letters);
            
            return new Word(letters);
        }
    }
}
