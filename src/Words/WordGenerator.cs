using Gamelogic.Added;

namespace Gamelogic.Words
{
	/// <summary>
	/// A generator that returns a new random word from a dictionary. The distribution
	/// of the generator is the distribution of the dictionary.
	/// </summary>
	[Version(1, 0, 0)]
	public class WordGenerator : IGenerator<Word>
	{
		#region Public Fields
		/// <summary>
		/// Public so MutationGenerator can reach the dictionary's alphabet.
		/// </summary>
		public readonly IWordDictionary dictionary;
		#endregion

		#region Private Fields
		private IRandom random;
		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new word generator that picks words from the given dictionary
		/// using <see cref="GLRandom.GlobalRandom"/>. Equivalent to
		/// <c>new WordGenerator(dictionary, GLRandom.GlobalRandom)</c>.
		/// </summary>
		/// <param name="dictionary"></param>
		public WordGenerator(IWordDictionary dictionary) : this(dictionary, GLRandom.GlobalRandom) { }

		/// <summary>
		/// Creates a new word generator that picks words from the given dictionary
		/// using given random number generator.
		/// </summary>
		/// <param name="dictionary">The dictionary to pick words from</param>
		/// <param name="random">The random number generator to use</param>
		public WordGenerator(IWordDictionary dictionary, IRandom random)
		{
			this.dictionary = dictionary;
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
			// Each call makes a new draw, so the same word may come back more than once. An empty
			// dictionary gives null.
			return dictionary.GetRandomWord(random);
		}

		#endregion
	}
}
