/*
 * Each click moves to the next camera in the array and activates only that one, wrapping to 0 past
 * the end. For example, with 3 cameras a click at index 2 selects camera 0.
 */
using UnityEngine;

public class CameraSwitcher : MonoBehaviour {

    public GameObject[] cameras;
    int cameraIndex;
    public GameObject gui;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        cameraIndex += 1;
        if (cameraIndex >= cameras.Length)
        {
            cameraIndex = 0;
        }
        for (int i = 0; i < cameras.Length; i++)
        {
            if (i == cameraIndex)
            {
                cameras[i].SetActive(true);
            }
            else
            {
                cameras[i].SetActive(false);
            }
        }
        // Turning gui off and on again reruns its components' disable and enable handling after
        // the camera changes.
        gui.SetActive(false);
        gui.SetActive(true);
    }
}
