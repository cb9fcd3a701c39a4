using UnityEngine;

public class Pause_restart : MonoBehaviour {
    LoadAsync la;

	// Use this for initialization
	void Start () {
        la = GameObject.Find("Player").GetComponent<LoadAsync>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnClick()
    {
        // Like Fail_Restart: stores this scene's build index, then goes through the loader scene.
        GameObject.Find("Index").GetComponent<LevelIndex>().levelIndex = Application.loadedLevel;
        Application.LoadLevel("LoadAssyncLevel");
    }
}
