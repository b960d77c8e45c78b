using UnityEngine;

/// <summary>
/// The in-game HUD, kept as a single live instance through the static Instance field.
/// </summary>
public class PanelHUD : MonoBehaviour {
	public static PanelHUD Instance = null;

	/// <summary>
	/// True while a game is being played rather than paused.
	/// </summary>
	public bool IsPlaying = false;

	void Awake () {
		if (Instance == null){
			Instance = this;
		}
	}
}
