using UnityEngine;

/// <summary>
/// Word categories the player can choose from.
/// </summary>
public enum Category
{
    Animal,
    Movies,
    Brands,
    Countries,
    Capitals,
    Vocabulary,
    QuickPlay
}
/// <summary>
/// Direction in which a word lies on the grid; None means no direction.
/// </summary>
public enum Side
{
    None,
    Horizontally,
    Vertically,
    Diagnally
}
/// <summary>
/// Sounds that can be requested through SoundManager.PlaySounds.
/// </summary>
public enum SoundType
{
    Button,
    Swipe,
    Won,
    WordMatch
}

/// <summary>
/// Plays the game's sounds through the AudioSource on its GameObject, kept as a single live
/// instance through the static Instance field.
/// </summary>
public class SoundManager : MonoBehaviour {
	public static SoundManager Instance = null;

	/// <summary>
	/// One clip for each SoundType, in the order the enum declares them; set in the scene.
	/// </summary>
	public AudioClip[] soundClips;

	void Awake () {
		if (Instance == null){
			Instance = this;
		}
	}

	public void PlaySounds (SoundType soundType) {
		GetComponent<AudioSource>().PlayOneShot(soundClips[(int)soundType]);
	}
}
