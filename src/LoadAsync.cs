/*
 * Loads a scene by build index through Application.LoadLevel and remembers that index. Update logs
 * ao's progress when it is set and turns a spinner angle while show is true.
 */
using UnityEngine;

public class LoadAsync : MonoBehaviour {

    AsyncOperation ao;
    int level;
    public Texture2D FrameTop;
    public Texture2D FrameBottom;
    public Texture2D bg2;
    public Texture2D forPreloader;
    public Texture2D wheel;
    public Texture2D logo;
    public bool show;
    float angle;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (ao != null)
        {
            Debug.Log(ao.progress);
        }
        if (show)
        {
            // Turns at 100 degrees per second.
            angle += Time.deltaTime * 100;
        }
		
	}
    public void LoadLevel(int lvl)
    {
        level = lvl;
        Application.LoadLevel(lvl);
    }

    void OnGUI()
    {
    }
}
