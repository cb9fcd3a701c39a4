/*
 * Draws the helper texture near the lower left of the screen, fades it out, then destroys its own
 * object.
 */
using UnityEngine;

public class Helper : MonoBehaviour {

    public Texture2D helper;
    float size;
    Rect rect;
    bool show = true;
    float timer = 1f;
	void Start () 
    {
        size = Screen.height / 5;
        rect = new Rect(10, Screen.height - size - 110, Screen.width / 2.5f, size);
	}
	
	// Update is called once per frame
	void Update () 
    {
        // The alpha equals timer, so it falls from 1 to 0 over two seconds.
        timer -= Time.deltaTime/2;
        if (timer <= 0)
        {

            Destroy(gameObject);

        }
    }

    void OnGUI()
    {
        if (show)
        {
            GUI.color = new Color(1, 1, 1, timer);
            GUI.DrawTexture(rect, helper);
        }
    }
}
