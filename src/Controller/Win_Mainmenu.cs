/*
 * On click, saves progress, restores normal time, shows a banner ad and loads the loading scene
 * with target index 0.
 */
using UnityEngine;

public class Win_Mainmenu : MonoBehaviour {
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
		// Progress only rises: replaying scene 3 after reaching 5 keeps 5.
		if (Application.loadedLevel > currentlevel) {
			PlayerPrefs.SetInt("current",Application.loadedLevel);
			
		}
		// Undoes the timeScale of 0 that the pause screen sets.
		Time.timeScale = 1;
		AdmobAd.Instance ().ShowBannerAd ();
		GameObject.Find ("Index").GetComponent<LevelIndex> ().levelIndex = 0;
		Application.LoadLevel ("LoadAssyncLevel");
	}
}
