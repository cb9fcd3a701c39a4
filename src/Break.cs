/*
 * Sends brake-button input to the CarParameters on the cam object: a press sets speed to -1, and a
 * click sets it back to 0.
 */
using UnityEngine;

public class Break : MonoBehaviour {

    private CarParameters carParameters;
    public GameObject cam;
    public float speed;
	void Start () {
        carParameters = cam.GetComponent<CarParameters>();
	}
	
    void OnPress()
    {
        speed = -1;
        carParameters.SetSpeed(speed);
    }
    void OnClick()
    {
        speed = 0;
        carParameters.SetSpeed(speed);
    }
}
