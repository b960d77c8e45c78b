/*
 * Shows the main menu as one panel at a time. ShowPanel loads the prefab from Resources, parents
 * it under the CanvasUIRoot canvas and records it in Instance. Button clicks open the category
 * panel or a store page.
 */
using UnityEngine;

public class PanelMainMenu : MonoBehaviour {
    public static PanelMainMenu Instance = null;
	// Use this for initialization
	void Awake () {
		// Keeps the first instance that wakes; later ones do not replace it.
		if (Instance == null){
			Instance = this;
		}
	}
	
	public static PanelMainMenu ShowPanel(){
		if (Instance == null){
			GameObject go = (GameObject)Instantiate(Resources.Load ("UI/PanelMainMenu"));

			GameObject goRoot = GameObject.Find ("CanvasUIRoot");
			if (goRoot == null){
				Debug.LogError ("Unbale to find CanvasUIRoot GameObject(Canvas) in Hierarchy");
			}
			
			go.transform.SetParent (goRoot.transform, false);
			
			Instance = go.GetComponent<PanelMainMenu>();
            go.SetActive(true);
        }
        return Instance;
	}
	
	public void OnClickButton (string buttonType) {
        string appURLMacAppStore = "https://apps.developer.example/more-games";
        switch (buttonType){
            case "Play":
                SoundManager.Instance.PlaySounds(SoundType.Button);
                PanelCategory.ShowPanel();
                OnClickButtonBack();
			break;
            case "MoreGame":
                Application.OpenURL(appURLMacAppStore);
                break;

		}
		
	}
    public void PlayButtonSound()
    {
        SoundManager.Instance.PlaySounds(SoundType.Button);
    }
    public void OnClickButtonBack()
    {

        // Clearing Instance first lets the next ShowPanel call build a fresh panel.
        Instance = null;
        Destroy(gameObject);
    }
	
}
