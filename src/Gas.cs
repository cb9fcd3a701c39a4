using UnityEngine;

public class Gas : MonoBehaviour {

    private CarParameters cr;
    public GameObject cam;
    public int speed;
	void Start () {
        cr = cam.GetComponent<CarParameters>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnPress()
    {
        speed = 1;
        cr.SetSpeed(speed);
    }
    void OnClick()
    {
        speed = 0;
        cr.SetSpeed(speed);
    }
}
