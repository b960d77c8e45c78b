using System;
using System.Collections.Generic;
using System.Linq;
using Gamelogic.Added;

namespace Gamelogic.Words
{
	/// <summary>
	/// A generator that generates letters according to this alphabet.
	/// </summary>
	[Version(1, 0, 0)]
	public class LetterGenerator : IGenerator<string>
	{
		#region Fields
		/// <summary>
		/// Every constructor sets this inner generator.
		/// </summary>
		private readonly IGenerator<string> letterGenerator;
		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new letter generator using the frequency distribution
		/// of the words in the dictionary. Equivalent to 
		/// <c>new LetterGenerator(samples, GLRandom.GlobalRandom)</c>
		/// </summary>
		/// <param name="samples">A set of samples.</param>
		public LetterGenerator(IEnumerable<Word> samples)
			: this(samples, GLRandom.GlobalRandom) { }

		/// <summary>
		/// Creates a new letter generator using the frequency distribution
		/// of the words in the dictionary.
		/// </summary>
		/// <param name="samples">A set of samples.</param>
		public LetterGenerator(IEnumerable<Word> samples, IRandom random)
		{
			// Flattens all samples into a single stream of letters, so each letter's weight is the
			// number of times it occurs across all samples.
			var letterSamples = samples.SelectMany(w => w.AsEnumerable());
			letterGenerator = new FrequencyElementGenerator<string>(letterSamples, random);
		}

		/// <summary>
		/// Creates a letter generator that returns a letter chosen uniformly
		/// at random from this alphabet.
		/// </summary>
		/// <param name="alphabet">The alphabet to pick letters from.</param>
		public LetterGenerator(IWordAlphabet alphabet, IRandom random)
		{
			var indexGenerator = new UniformIntGenerator(alphabet.Letters.Count, random);
			letterGenerator = new ListSelectorGenerator<string>(alphabet.Letters, indexGenerator);
		}

		/// <summary>
		/// Creates a letter generator that returns a letter chosen uniformly
		/// at random from this alphabet. 
		/// 
		/// Equivalent to <c>new LetterGenerator(alphabet, GLRandom.GlobalRandom)</c>.
		/// </summary>
		/// <param name="alphabet"></param>
		public LetterGenerator(IWordAlphabet alphabet) : this(alphabet, GLRandom.GlobalRandom) { }

		/// <summary>
		/// Creates a new letter generator using the specified letter frequencies.
		/// 
		/// IMPORTANT: The generator will use the same alphabet used in alphabet param!
		/// This might not be what you want! The main use for this generator is for
		/// experimentation.
		/// 
		/// Equivalent to <c>new LetterGenerator(alphabet, letterFrequencies, GLRandom.GlobalRandom)</c>.
		/// </summary>
		/// <param name="alphabet">The letter distribtion for this alphabet is ignored.</param>
		/// <param name="letterFrequencies">The letter frequency.</param>
		public LetterGenerator(IWordAlphabet alphabet, IEnumerable<float> letterFrequencies)
			: this(alphabet, letterFrequencies, GLRandom.GlobalRandom) { }

		/// <summary>
		/// Creates a new letter generator using the specified letter frequencies.
		/// 
		/// IMPORTANT: The generator will use the same alphabet used in alphabet param!
		/// This might not be what you want! The main use for this generator is for
		/// experimentation.
		/// </summary>
		/// <param name="alphabet">The letter distribtion for this alphabet is ignored.</param>
		/// <param name="letterFrequencies">The letter frequency.</param>
		public LetterGenerator(IWordAlphabet alphabet,
			IEnumerable<float> letterFrequencies, IRandom random)
		{
			// Frequencies are matched to letters by position, so the two counts must be equal.
			if (alphabet.Letters.Count != letterFrequencies.Count())
			{
				throw new InvalidOperationException(
				"Alphabet and letter frequencies lengths must be identical");
			}

			var indexGenerator = new FrequencyIntGenerator(letterFrequencies, random);
			letterGenerator = new ListSelectorGenerator<string>(
				alphabet.Letters, indexGenerator);
		}

		/// <summary>
		/// Creates a new letter generator using the specified pair letter frequencies.
		/// 
		/// IMPORTANT: The generator will use the same alphabet used in alphabet param!
		/// This might not be what you want! The main use for this generator is for
		/// experimentation.
		/// 
		/// Equivalent to <c>new LetterGenerator(alphabet, letterFrequencies, GLRandom.GlobalRandom)</c>.
		/// </summary>
		/// <param name="alphabet">The letter distribtion for this alphabet is ignored.</param>
		/// <param name="letterFrequencies">The letter pair frequency.</param>
		public LetterGenerator(IWordAlphabet alphabet, float[][] letterFrequencies)
			: this(alphabet, letterFrequencies, GLRandom.GlobalRandom) { }

		/// <summary>
		/// Creates a new letter generator using the specified pair letter frequencies.
		/// 
		/// IMPORTANT: The generator will use the same alphabet used in alphabet param!
		/// This might not be what you want! The main use for this generator is for
		/// experimentation.
		/// </summary>
		/// <param name="alphabet">The letter distribtion for this alphabet is ignored.</param>
		/// <param name="letterFrequencies">The letter pair frequency.</param>
		public LetterGenerator(IWordAlphabet alphabet, float[][] letterFrequencies, IRandom random)
		{
			// Only the outer dimension is checked against the alphabet size. The inner arrays are
			// not checked here.
			if (alphabet.Letters.Count != letterFrequencies.Count())
			{
				throw new InvalidOperationException(
				"Alphabet and letter frequencies lengths must be identical");
			}

			// Chooses each letter's index by conditioning on the previous one, using the pair
			// frequency table.
			var indexGenerator = new MarkovChain2IntGenerator(letterFrequencies, random);
			letterGenerator = new ListSelectorGenerator<string>(
				alphabet.Letters, indexGenerator);
		}

		#endregion

		#region Public Methods and Properties

		object IGenerator.Next()
		{
			return Next();
		}

		public string Next()
		{
			return letterGenerator.Next();
		}

		#endregion
	}
}
