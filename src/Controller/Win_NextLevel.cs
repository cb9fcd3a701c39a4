/*
 * On click, saves progress and unpauses, then sends the loading scene either the next scene index
 * or 0 after scene 18, hiding or showing the banner to match.
 */
using UnityEngine;

public class Win_NextLevel : MonoBehaviour {
	private LoadAsync la;
	// Use this for initialization
	void Start () {
		la = GameObject.Find ("Player").GetComponent<LoadAsync> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnClick()
	{
	
		int currentlevel = PlayerPrefs.GetInt ("current");
		// Stored progress only grows, as in Win_Mainmenu.
		if (Application.loadedLevel > currentlevel) {
			PlayerPrefs.SetInt("current",Application.loadedLevel);
			
		}
		Time.timeScale = 1;
		// Scene 18 has no successor here, so play returns to index 0 and the banner is shown.
		if (Application.loadedLevel != 18) {
			AdmobAd.Instance ().HideBannerAd ();
			// From scene 7 the target becomes 8; it is set on the Index object before the loading
			// scene opens.
			GameObject.Find ("Index").GetComponent<LevelIndex> ().levelIndex = Application.loadedLevel+1;
			Application.LoadLevel("LoadAssyncLevel");
				} else {
						AdmobAd.Instance ().ShowBannerAd ();
			GameObject.Find ("Index").GetComponent<LevelIndex> ().levelIndex = 0;
			Application.LoadLevel("LoadAssyncLevel");
				}
	}
}
