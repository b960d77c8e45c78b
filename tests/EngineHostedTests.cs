/*
 * Drives the UI panels, the sound manager and the dictionary component by building scene objects
 * and calling their handlers directly. Each test then checks what was written to the console and
 * which static Instance is left set. The panel tests rebuild the root and clear every panel's
 * Instance in the constructor, so each test starts with no panel open. The dictionary tests load a
 * six-word list under each filter mode and compare the sorted result.
 */
using System;
using System.Linq;
using Gamelogic.Words.Dictionaries;
using UnityEngine;
using Xunit;
using static Gamelogic.Words.Tests.Helpers;

namespace Gamelogic.Words.Tests
{
	/// <summary>
	/// The tests play the engine's part: they build the scene and press the buttons.
	/// </summary>
	public class PanelTests
	{
		private readonly GameObject root;

		public PanelTests()
		{
			// Clears anything an earlier test left behind, since ShowPanel hands back an existing
			// Instance rather than building a new one.
			UnityEngine.Object.Destroy(GameObject.Find("CanvasUIRoot"));
			PanelMainMenu.Instance = null;
			PanelPause.Instance = null;
			PanelCategory.Instance = null;
			PanelHUD.Instance = null;
			SoundManager.Instance = null;
			// A scale that is neither 0 nor 1 lets the pause tests tell a restored value from a
			// default. Pausing sets 0, and resuming must give back 0.5.
			Time.timeScale = 0.5f;

			// The panel tests check that each panel's parent is this object's transform.
			root = new GameObject("CanvasUIRoot");
			var sounds = new GameObject("SoundManager");
			// Unity doesn't run Awake on components added to an inactive object until it is
			// activated, so soundClips is filled first. There is one one-sample clip per SoundType
			// name, and the printed clip name is the type's name.
			sounds.SetActive(false);
			sounds.AddComponent<AudioSource>();
			sounds.AddComponent<SoundManager>().soundClips = Enum.GetNames(typeof(SoundType))
				.Select(name => AudioClip.Create(name, 1, 1, 44100, false)).ToArray();
			sounds.SetActive(true);
			// The pause tests read IsPlaying from PanelHUD.Instance.
			new GameObject("PanelHUD").AddComponent<PanelHUD>();
		}

		[Fact]
		public void SoundManagerPlaysTheClipOfEachType()
		{
			// Stripping carriage returns makes the expected text match on either line-ending
			// convention.
			Assert.Equal("PlayOneShot Won\nPlayOneShot Swipe\n",
				Console(() =>
				{
					SoundManager.Instance.PlaySounds(SoundType.Won);
					SoundManager.Instance.PlaySounds(SoundType.Swipe);
				}).Replace("\r", ""));
		}

		[Fact]
		public void MainMenuPlayOpensTheCategoryPanelAndCloses()
		{
			var menu = PanelMainMenu.ShowPanel();

			Assert.Same(root.transform, menu.transform.parent);
			Assert.Same(menu, PanelMainMenu.ShowPanel());

			// Play sounds the button, opens the category panel and closes the menu, so the next
			// ShowPanel builds a new menu.
			var output = Console(() => menu.OnClickButton("Play"));

			Assert.Contains("PlayOneShot Button", output);
			Assert.Same(root.transform, PanelCategory.Instance.transform.parent);
			Assert.Same(PanelCategory.Instance, PanelCategory.ShowPanel());
			Assert.Null(PanelMainMenu.Instance);
			Assert.Null(GameObject.Find("PanelMainMenu(Clone)"));
			Assert.NotSame(menu, PanelMainMenu.ShowPanel());
		}

		[Fact]
		public void MainMenuMoreGameOpensTheStoreAndButtonsPlayTheirSound()
		{
			var menu = PanelMainMenu.ShowPanel();

			// MoreGame opens the store page and leaves the menu open.
			Assert.Contains("OpenURL https://apps.developer.example/more-games", Console(() => menu.OnClickButton("MoreGame")));
			Assert.Contains("PlayOneShot Button", Console(menu.PlayButtonSound));
			Assert.Same(menu, PanelMainMenu.Instance);
		}

		[Fact]
		public void PauseResumeRestoresTheTimeScaleThatWasThere()
		{
			// Opening the pause panel stops time.
			var pause = PanelPause.ShowPanel();

			Assert.Equal(0f, Time.timeScale);
			Assert.Same(pause, PanelPause.ShowPanel());

			// Resume gives back the 0.5 set in the constructor rather than 1. It restarts the HUD
			// and opens no category panel.
			pause.OnClickButton("Resume");

			Assert.Equal(0.5f, Time.timeScale);
			Assert.True(PanelHUD.Instance.IsPlaying);
			Assert.Null(PanelPause.Instance);
			Assert.Null(PanelCategory.Instance);
		}

		[Fact]
		public void PauseNewGameRestoresTimeAndOpensTheCategoryPanel()
		{
			// NewGame also restores time, but it opens the category panel and leaves the HUD
			// stopped.
			PanelPause.ShowPanel().OnClickButton("NewGame");

			Assert.Equal(0.5f, Time.timeScale);
			Assert.NotNull(PanelCategory.Instance);
			Assert.False(PanelHUD.Instance.IsPlaying);
			Assert.Null(PanelPause.Instance);
		}
	}

	/// <summary>
	/// A user's transformation: drops words with an "x" and reverses the rest.
	/// </summary>
	public class ReverseTransformation : DictionaryTransformation
	{
		/// <summary>
		/// Returning null drops the word, and any other result replaces it, so "cat" becomes "tac".
		/// </summary>
		public override string TransformWord(string word)
		{
			return word.Contains("x") ? null : new string(word.Reverse().ToArray());
		}
	}

	public class DictionaryComponentTests
	{
		/// <summary>
		/// Fills in the word list, settings and transformation on an inactive host so all are in
		/// place before activation loads the dictionary. Then it destroys the host and returns the
		/// loaded words sorted.
		/// </summary>
		private static string[] Enable(FilterMode filterMode, bool withTransformation = true)
		{
			var host = new GameObject("Dictionary");
			host.SetActive(false);

			var component = host.AddComponent<WordsDefaultDictionaryComponent>();
			component.wordList = new TextAsset("cat\ncart\nbox\nstar\nat\nquit");
			component.alphabetSettings = new AlphabetSettings {alphabetType = AlphabetType.MergedQUEnglish};
			component.dictionarySettings = new DictionaryLoadSettings
			{
				filterMode = filterMode,
				minimumWordLength = 3,
				maximumWordLength = 3,
				regexPatterns = new DictionaryLoadSettings.Patterns {inclusionPattern = "a", exclusionPattern = "^s"}
			};

			if (withTransformation)
			{
				host.AddComponent<ReverseTransformation>();
			}

			host.SetActive(true);
			UnityEngine.Object.Destroy(host);

			return Strings(component.Dictionary);
		}

		[Fact]
		public void TheWordListLoadsOnEnable()
		{
			// A zero filter mode applies no filter, so all six words load.
			Assert.Equal(new[] {"at", "box", "cart", "cat", "quit", "star"}, Enable(0));
		}

		[Fact]
		public void EachFilterModeFlagFiltersTheWordList()
		{
			// Only cat and box have three characters. Inclusion "a" with exclusion "^s" keeps at,
			// cart and cat, and star is dropped for starting with s.
			Assert.Equal(new[] {"box", "cat"}, Enable(FilterMode.WordLength));
			Assert.Equal(new[] {"at", "cart", "cat"}, Enable(FilterMode.Pattern));
			Assert.Equal(new[] {"rats", "ta", "tac", "trac"}, Enable(FilterMode.Custom));
			// With every flag set, only cat passes both length and pattern, and its reversal "tac"
			// is the one word left.
			Assert.Equal(new[] {"tac"}, Enable(FilterMode.WordLength | FilterMode.Pattern | FilterMode.Custom));
			Assert.Equal(new[] {"cat"}, Enable(FilterMode.WordLength | FilterMode.Pattern));
		}

		[Fact]
		public void CustomWithNoTransformationLogsItsError()
		{
			string[] loaded = null;
			// Without a transformation, custom mode logs an error and the list still loads
			// unfiltered.
			var output = Console(() => loaded = Enable(FilterMode.Custom, false));

			Assert.Contains("Error: Dictionary has filter mode set to custom", output);
			Assert.Equal(6, loaded.Length);
		}
	}
}
