using UnityEngine;

public class CameraSwitcher : MonoBehaviour {

    public GameObject[] cameras;
    int camera;
    public GameObject gui;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        camera += 1;
        if (camera >= cameras.Length)
        {
            camera = 0;
        }
        for (int i = 0; i < cameras.Length; i++)
        {
            if (i == camera)
            {
                cameras[i].SetActive(true);
            }
            else
            {
                cameras[i].SetActive(false);
            }
        }
        gui.SetActive(false);
        gui.SetActive(true);
    }
}
