using System;
using Gamelogic.Added;

namespace Gamelogic.Words
{
	/// <summary>
	/// A generator that generates shuffles of words from a dictionary
	/// </summary>
	[Version(1, 0, 0)]
	public class ShuffleGenerator : IGenerator<Word>
	{
		#region Fields
		private WordGenerator wordGenerator;
		private Func<Word, int> hammingFunction;
		private IRandom random;
		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new shuffle generator with the specificed dictionary as a source, 
		/// and a Hamming distance of half the word length.
		/// </summary>
		/// <param name="dictionary">The source dictionary.</param>
		public ShuffleGenerator(IWordDictionary dictionary, IRandom random) : 
			this(dictionary, w => w.Length / 2, random) { }

		public ShuffleGenerator(IWordDictionary dictionary, Func<Word, int> hammingFunction, IRandom random)
		{
			// The same IRandom is used for picking the word and for shuffling it, so one seed
			// reproduces the whole sequence.
			wordGenerator = new WordGenerator(dictionary, random);
			this.hammingFunction = hammingFunction;
			this.random = random;
		}

		#endregion

		#region Public Methods and Properties

		object IGenerator.Next()
		{
			return Next();
		}

		/// <inheritdoc />
		public Word Next()
		{
			var word = wordGenerator.Next();

			// The distance is computed for each word drawn, so it can vary with word length.
			return WordAlgorithms.ShuffleWord(word, hammingFunction(word), random);
		}

		#endregion
	}
}
