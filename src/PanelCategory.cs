using UnityEngine;

/// <summary>
/// Category panel, loaded on demand from Resources and kept as a single live instance through the
/// static Instance field.
/// </summary>
public class PanelCategory : MonoBehaviour {
	public static PanelCategory Instance = null;

	void Awake () {
		if (Instance == null){
			Instance = this;
		}
	}

	/// <summary>
	/// Creates the panel only when none exists; otherwise the existing instance is returned as is.
	/// </summary>
	public static PanelCategory ShowPanel(){
		if (Instance == null){
			GameObject go = (GameObject)Instantiate(Resources.Load ("UI/PanelCategory"));

			GameObject goRoot = GameObject.Find ("CanvasUIRoot");
			if (goRoot == null){
				Debug.LogError ("Unable to find CanvasUIRoot GameObject(Canvas) in Hierarchy");
			}

			go.transform.SetParent (goRoot.transform, false);

			Instance = go.GetComponent<PanelCategory>();
			go.SetActive(true);
		}
		return Instance;
	}
}
