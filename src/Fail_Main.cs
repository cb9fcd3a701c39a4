using UnityEngine;

public class Fail_Main : MonoBehaviour {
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
        // Index 0 makes the loader scene load the first scene in the build list.
        GameObject.Find("Index").GetComponent<LevelIndex>().levelIndex = 0;
        Application.LoadLevel("LoadAssyncLevel");
    }
}
