/*
 * Runs the scripts in the order a player would meet them. It builds the UI root and the sound
 * manager, opens the main menu, presses its buttons, pauses, resumes and starts a new game. It
 * then loads the word list from the file named by the first argument, keeping words of 3 to 5
 * letters, and prints a lookup and a wildcard search. Each step prints the panel instances or the
 * time scale, so the effect of every button press can be read from the console.
 */
using System;
using System.IO;
using System.Linq;
using Gamelogic.Words;
using UnityEngine;

/// <summary>
/// Plays the engine's part for the scripts: builds the scene, opens the panels and presses their
/// buttons as a player would, then loads the word list named on the command line.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// This must exist before any panel opens: PanelCategory.ShowPanel finds CanvasUIRoot by
		// name and parents the new panel to it, and would call SetParent on a null root without
		// it.
		new GameObject("CanvasUIRoot");

		var sounds = new GameObject("SoundManager");
		// While the object is inactive, AddComponent sends no Awake, OnEnable or Start.
		// SetActive(true) below sends them only after soundClips is filled.
		sounds.SetActive(false);
		sounds.AddComponent<AudioSource>();
		// Adds one blank clip per SoundType name, in the enum's order, each named after its entry
		// so that PlayOneShot prints that name.
		sounds.AddComponent<SoundManager>().soundClips = Enum.GetNames(typeof(SoundType))
			.Select(soundName => AudioClip.Create(soundName, 1, 1, 44100, false)).ToArray();
		sounds.SetActive(true);

		// The object is active and in the scene, so Awake runs inside AddComponent and sets
		// PanelHUD.Instance, which is read later.
		new GameObject("PanelHUD").AddComponent<PanelHUD>();

		var menu = PanelMainMenu.ShowPanel();
		Console.WriteLine("Main menu open under " + menu.transform.parent.gameObject.name);
		menu.OnClickButton("MoreGame");
		menu.OnClickButton("Play");
		Console.WriteLine("Category panel open: " + (PanelCategory.Instance != null) + ", main menu open: " + (PanelMainMenu.Instance != null));

		PanelPause.ShowPanel();
		Console.WriteLine("Paused, time scale " + Time.timeScale);
		PanelPause.Instance.OnClickButton("Resume");
		Console.WriteLine("Resumed, time scale " + Time.timeScale + ", HUD playing: " + PanelHUD.Instance.IsPlaying);
		PanelPause.ShowPanel().OnClickButton("NewGame");
		Console.WriteLine("New game, time scale " + Time.timeScale + ", pause open: " + (PanelPause.Instance != null));

		var host = new GameObject("Dictionary");
		// Kept inactive for the same reason as the sound manager: the component must not wake
		// before its word list and settings are assigned.
		host.SetActive(false);
		var component = host.AddComponent<WordsDefaultDictionaryComponent>();
		// args[0] must name a readable file; with no arguments this throws
		// IndexOutOfRangeException.
		component.wordList = new TextAsset(File.ReadAllText(args[0]));
		component.alphabetSettings = new AlphabetSettings();
		component.dictionarySettings = new DictionaryLoadSettings
		{
			filterMode = Gamelogic.Words.FilterMode.WordLength,
			minimumWordLength = 3,
			maximumWordLength = 5
		};
		host.SetActive(true);

		var dictionary = component.Dictionary;
		Console.WriteLine("Words of 3 to 5 letters loaded: " + dictionary.Count);
		// Lookup can return null, so ?. and ?? print "null" instead of throwing.
		Console.WriteLine("Lookup cart: " + dictionary.Lookup("cart") + ", lookup elephant: " + (dictionary.Lookup("elephant")?.ToString() ?? "null"));
		Console.WriteLine("Search c?t: " + string.Join(" ", dictionary.Search("c?t").Select(word => (string) word)));
	}
}
