/*
 * A level-select button. On start it compares its level with the saved current level and shows an
 * opened or locked sprite, hiding the second child when locked. Clicking an open button stores
 * level + 1 in the persistent LevelIndex and switches to the LoadAssyncLevel scene.
 */
using UnityEngine;

public class MainMenu_Button : MonoBehaviour {
    public int level = 0;
    bool can = false;
    LoadAsync la;
	// Use this for initialization
	void Start () 
    {
        la = GameObject.Find("UI Root (2D)").GetComponent<LoadAsync>();
        int lvl = PlayerPrefs.GetInt("current");
        // Every button raises this count, so one menu load adds one per button; Finish checks
        // whether it is above 1.
        PlayerPrefs.SetInt("runCount", PlayerPrefs.GetInt("runCount") + 1);
        
        if (level <= lvl)
        {
            can = true;
            gameObject.transform.GetChild(0).GetComponent<UISprite>().spriteName = "Select_Level_Opened";
        }
        else
        {
            can = false;
            gameObject.transform.GetChild(0).GetComponent<UISprite>().spriteName = "Select_Level_Locked";
            gameObject.transform.GetChild(1).gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
    }
    void OnClick()
    {
        if (can)
        {
            GameObject.Find("Index").GetComponent<LevelIndex>().levelIndex = level + 1;
            Application.LoadLevel("LoadAssyncLevel");
        }

    }
}
