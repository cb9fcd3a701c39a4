/*
 * Immediate-mode main menu: it slowly rotates its object, quits on Escape, and draws either a
 * title screen or an 18-button level grid. The start button switches to the grid. Buttons up to
 * the saved current level load scene i + 1 through the LoadAsync on MainCamera; the rest are drawn
 * locked and do nothing.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
    public GUISkin mainMenu;
    public GUISkin pass;
    public GUISkin fail;
    public GUISkin back;
    public GUISkin startGame;
    public Texture2D bg2;
    public Texture2D FrameTop;
    public Texture2D FrameBottom;
    public Texture2D selectLevels;
    public Texture2D bg;
    public Texture2D car;
    public Texture2D logo;
    public bool levels = false;
    int currentLevel;
    LoadAsync la;
	// Use this for initialization
    void Start () 
	{
        // Highest unlocked level index. It is 0 when the key was never saved, which leaves only
        // the first button open.
        currentLevel = PlayerPrefs.GetInt("current");
        la = GameObject.Find("MainCamera").GetComponent<LoadAsync>();
	}
	
	// Update is called once per frame
	void Update ()
	{
        // Rotates 10 degrees per second about the (0, 20, 0) axis.
        gameObject.transform.Rotate(new Vector3(0, 20, 0), 10 * Time.deltaTime);
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
    void OnGUI()
    {
        if (!levels)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg);
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height / 6), FrameTop, ScaleMode.StretchToFill);
            GUI.DrawTexture(new Rect(0, Screen.height - Screen.height / 6, Screen.width, Screen.height / 6), FrameBottom, ScaleMode.StretchToFill);
            GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.height / 1.8f, Screen.height / 2 - Screen.height / 6f, Screen.height / 0.9f, Screen.height / 1.8f), car);
            GUI.DrawTexture(new Rect(5, 0, Screen.height, Screen.height / 3.5f), logo);
            GUI.skin = startGame;
            if (GUI.Button(new Rect((Screen.width / 2) - (Screen.width / 6), Screen.height / 1.4f, Screen.width / 3, Screen.height / 9), ""))
            {
                levels = true;
            }

        }
        if(levels)
        {
            // Width of six square buttons, each a fifth of the screen height, used to centre each
            // row. At 1080 px high that is 6 × 216 = 1296.
            float levelRowWidth = 0f;
            for (int i = 0; i < 6; i++)
            {
                levelRowWidth += Screen.height / 5;
            }
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg2);
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height / 6), FrameTop, ScaleMode.StretchToFill);
            GUI.DrawTexture(new Rect(0, Screen.height - Screen.height / 6, Screen.width, Screen.height / 6), FrameBottom, ScaleMode.StretchToFill);
            GUI.DrawTexture(new Rect(Screen.width / 2 - selectLevels.width / 6, 0, Screen.width / 3, Screen.height / 6), selectLevels);
            int x = Screen.width / 2 - (int)levelRowWidth / 2;
            int y = Screen.height / 3 - 60;

            int mod = 0;
            // Lays out 18 buttons in rows of six: when mod reaches 6, x returns to the row start
            // and y moves down one button height.
            for (int i = 0; i < 18; i++)
            {
                if (mod == 6)
                {
                    x = Screen.width / 2 - (int)levelRowWidth / 2;
                    y += Screen.height / 5;
                    mod = 0;
                }
                // Unlocked buttons show 1-based numbers and load scene i + 1, so grid slot 0 loads
                // build index 1.
                if (i <= currentLevel)
                {
                    GUI.skin = pass;
                    if (GUI.Button(new Rect(x, y, Screen.height / 5, Screen.height / 5), (i + 1).ToString()))
                    {
                        la.LoadLevel(i + 1);
                    }
                }


                else if (i > currentLevel)
                {
                    // Locked buttons are drawn blank, and their click result is ignored.
                    GUI.skin = fail;
                    GUI.Button(new Rect(x, y, Screen.height / 5, Screen.height / 5), "");
                }
                else if (i == currentLevel)
                {
                    GUI.skin = mainMenu;
                    if (GUI.Button(new Rect(x, y, Screen.height / 5, Screen.height / 5), (i + 1).ToString()))
                    {
                        la.LoadLevel(i + 1);
                    }
                }
                GUI.skin = back;
                x += Screen.height / 5;
                mod++;
            }
        }
    }
}
