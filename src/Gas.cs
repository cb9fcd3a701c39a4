/*
 * Sends gas-button input to the CarParameters on the cam object: a press sets speed to 1, and a
 * click sets it back to 0.
 */
using UnityEngine;

public class Gas : MonoBehaviour {

    private CarParameters carParameters;
    public GameObject cam;
    public int speed;
	void Start () {
        carParameters = cam.GetComponent<CarParameters>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnPress()
    {
        speed = 1;
        carParameters.SetSpeed(speed);
    }
    void OnClick()
    {
        speed = 0;
        carParameters.SetSpeed(speed);
    }
}
