using UnityEngine;

public class GUIInStart : MonoBehaviour {
    public Texture2D test;
    public float timer = 2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Counts down from timer seconds, 2 by default, before switching to MainMenu.
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            Application.LoadLevel("MainMenu");
            // Deactivating stops Update, so LoadLevel is not requested again on later frames.
            gameObject.SetActive(false);
        }


    }

    void OnGUI()
    {

        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), test);
    }
}
