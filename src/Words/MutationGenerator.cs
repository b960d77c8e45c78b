using System;
using Gamelogic.Added;

namespace Gamelogic.Words
{
	/// <summary>
	/// Generates words from dictionary, and then mutates them.
	/// </summary>
	[Version(1, 0, 0)]
	public class MutationGenerator : IGenerator<Word>
	{
		#region Fields
		private WordGenerator wordGenerator;
		private Func<Word, int> editDistanceFunction;
		private int minWordLength;

		private readonly IRandom random;
		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new mutation generator with the specificed dictionary as a source, 
		/// and the default edit distance.
		/// </summary>
		/// <param name="dictionary">The source dictionary.</param>
		public MutationGenerator(IWordDictionary dictionary, IRandom random) :
			this(dictionary, 1, w => w.Length / 2, random) { }

		/// <summary>
		/// Creates a new mutation generator with the specificed dictionary as a source, 
		/// the default edit distance, and the given minimum word length.
		/// </summary>
		/// <param name="dictionary">The source dictionary.</param>
		/// <param name="minWordLength"></param>
		public MutationGenerator(IWordDictionary dictionary, int minWordLength, IRandom random)
			: this(dictionary, minWordLength, w => w.Length / 2, random) { }

		/// <summary>
		/// Creates a new mutation generator with the specificed dictionary as a source, 
		/// and given edit and  minimum word length.
		/// </summary>
		/// <param name="dictionary">The source dictionary.</param>
		/// <param name="minWordLength"></param>
		/// <param name="editDistanceFunction"></param>
		public MutationGenerator(IWordDictionary dictionary, int minWordLength, 
			Func<Word, int> editDistanceFunction, IRandom random)
		{
			// The word generator and the mutation both use the shared IRandom, so one seed
			// reproduces the whole output.
			wordGenerator = new WordGenerator(dictionary, random);
			this.editDistanceFunction = editDistanceFunction;
			this.minWordLength = minWordLength;
			this.random = random;
		}

		#endregion

		#region Public Methods and Properties

		object IGenerator.Next()
		{
			return Next();
		}

		public Word Next()
		{
			var word = wordGenerator.Next();
			// Mutated letters come from the dictionary's own alphabet, so any letter that appears
			// is a letter of that alphabet.
			return WordAlgorithms.MutateWord(word, editDistanceFunction(word), 
				minWordLength, wordGenerator.dictionary.Alphabet, random);
		}

		#endregion
	}
}
