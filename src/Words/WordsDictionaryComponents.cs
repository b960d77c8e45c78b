/*
 * Unity components that build an alphabet and a dictionary, then load a text asset word list into
 * it when enabled. Subclasses supply CreateDictionary, which must set Alphabet and Dictionary
 * before loading. The default subclass builds a Latin alphabet from the settings and a trie
 * dictionary. Loading passes each word through an optional filter chain assembled from the enabled
 * filter flags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Gamelogic;
using Gamelogic.Words;
using Gamelogic.Words.Dictionaries;
using UnityEngine;

namespace Gamelogic.Words
{
	[Version(1, 0, 0)]
	public class WordsDefaultDictionaryComponent : WordsDictionaryComponent<LatinAlphabet, TrieDictionary>
	{
		protected override void CreateDictionary()
		{
			Alphabet = new LatinAlphabet(alphabetSettings.GetAlphabet());
			Dictionary = new TrieDictionary(Alphabet);
		}
	}

	[ExecuteInEditMode]
	[Version(1, 0, 0)]
	public abstract class WordsDictionaryComponent<TAlphabet, TDictionary> : GLMonoBehaviour
		where TAlphabet : IWordAlphabet
		where TDictionary : IWordDictionary
	{
		public TDictionary Dictionary { get; protected set; }

		public TAlphabet Alphabet { get; protected set; }

		public TextAsset              wordList;

		public AlphabetSettings       alphabetSettings;

		public DictionaryLoadSettings    dictionarySettings;

		private DictionaryTransformation[] transformations;

		/// <summary>
		/// Runs on every enable, in the editor as well because of ExecuteInEditMode, and rebuilds
		/// the dictionary each time. Transformations are read from components on the same
		/// GameObject.
		/// </summary>
		protected virtual void OnEnable()
		{
			CreateDictionary();

			transformations = GetComponents<DictionaryTransformation>();

			if (Dictionary != null && wordList != null)
			{

				// Stays null when no filter flag applies, so LoadDictionary gets no filter. Each
				// enabled stage wraps the previous one: length, then regex, then custom
				// transformations in component order. A null result skips every later stage.
				Func<string, string> filterFunc = null;

				// filterMode is a flag set, tested bitwise so several stages can be active
				// together.
				if ((dictionarySettings.filterMode & FilterMode.WordLength) > 0)
				{
					filterFunc = Gamelogic.Words.Dictionaries.DictionaryExtensions.
						GetLengthFilter(dictionarySettings.minimumWordLength, dictionarySettings.maximumWordLength);
				}

				if ((dictionarySettings.filterMode & FilterMode.Pattern) > 0)
				{
					if (filterFunc == null)
					{
						filterFunc = Gamelogic.Words.Dictionaries.DictionaryExtensions.
							GetRegexFilter(dictionarySettings.regexPatterns.inclusionPattern, dictionarySettings.regexPatterns.exclusionPattern);
					}
					else
					{
						var previousFunc = filterFunc;
						filterFunc = t =>
						{
							t = previousFunc(t);
							if (t != null)
							{
								t = Gamelogic.Words.Dictionaries.DictionaryExtensions.
									GetRegexFilter(dictionarySettings.regexPatterns.inclusionPattern, dictionarySettings.regexPatterns.exclusionPattern)(t);
							}
							return t;
						};

					}
				}

				if ((dictionarySettings.filterMode & FilterMode.Custom) > 0)
				{
					// Custom mode with no transformation components logs an error and loads
					// without that stage.
					if (transformations != null && transformations.Length > 0)
					{
						if (filterFunc == null)
						{
							filterFunc = t =>
							{
								foreach (var transformation in transformations)
								{
									if (t != null)
									{
										t = transformation.TransformWord(t);
									}
								}
								return t;
							};
						}
						else
						{
							var previousFunc = filterFunc;
							filterFunc = t =>
							{
								t = previousFunc(t);
								foreach (var transformation in transformations)
								{
									if (t != null)
									{
										t = transformation.TransformWord(t);
									}
								}
								return t;
							};

						}



					}
					else
					{
						Debug.LogError("Dictionary has filter mode set to custom but we didn't find any Transformation components.");
					}
				}

				// Reads the asset's raw bytes as a stream.
				Dictionary.LoadDictionary(new MemoryStream(wordList.bytes), filterFunc);
			}
		}

		protected abstract void CreateDictionary();
	}
}
