/*
 * Shows one pause panel that freezes the game. Start saves the time scale and sets it to zero, and
 * NewGame or Resume restore it before closing. ShowPanel loads the prefab and parents it under
 * CanvasUIRoot.
 */
using UnityEngine;

public class PanelPause : MonoBehaviour {
    public static PanelPause Instance = null;
	float currTimeScale = 0.0f;
	
	// Use this for initialization
	void Start () {
		// Saved so a button can restore the running scale, such as 1, rather than zero.
		currTimeScale = Time.timeScale;
		Time.timeScale = 0.0f;
	}
	
	public static PanelPause ShowPanel(){
		if (Instance == null){
			GameObject go = (GameObject)Instantiate(Resources.Load ("UI/PanelPause"));
			
			GameObject goRoot = GameObject.Find ("CanvasUIRoot");
			if (goRoot == null){
				Debug.LogError ("Unbale to find CanvasUIRoot GameObject(Canvas) in Hierarchy");
			}
			
			go.transform.SetParent (goRoot.transform, false);
			
			Instance = go.GetComponent<PanelPause>();
            go.SetActive(true);
        }
        return Instance;
	}

	public void OnClickButton (string buttonType)
	{		
        SoundManager.Instance.PlaySounds(SoundType.Button);
		switch (buttonType){
        case "NewGame":
			Time.timeScale = currTimeScale;
            PanelCategory.ShowPanel();
			OnClickButtonBack();
		break;
		case "Resume":
                // Resume also marks the HUD as playing again.
                PanelHUD.Instance.IsPlaying = true;
			    Time.timeScale = currTimeScale;
			    OnClickButtonBack();
        break;
		}
		
	}
	
	public void OnClickButtonBack(){
        // Clearing Instance lets ShowPanel build a new panel next time.
        Instance = null;
		Destroy(gameObject);
	}		

}
