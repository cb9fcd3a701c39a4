using UnityEngine;

public class Win_Restart : MonoBehaviour {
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
		// Time scale carries across scene loads, so unfreeze before reloading this level.
		Time.timeScale = 1;
		GameObject.Find ("Index").GetComponent<LevelIndex> ().levelIndex = Application.loadedLevel;
		Application.LoadLevel ("LoadAssyncLevel");
	}
}
