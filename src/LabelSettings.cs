using UnityEngine;

public class LabelSettings : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        // The label is one-based: level 1 shows "2". The parent must carry MainMenu_Button.
        gameObject.GetComponent<UILabel>().text = (gameObject.transform.parent.GetComponent<MainMenu_Button>().level + 1).ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
