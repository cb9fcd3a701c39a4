using UnityEngine;

public class LabelSettings : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        int i = gameObject.transform.parent.GetComponent<MainMenu_Button>().level + 1;
        gameObject.GetComponent<UILabel>().text = i.ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
