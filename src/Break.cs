using UnityEngine;

public class Break : MonoBehaviour {

    private CarParameters cr;
    public GameObject cam;
    public float speed;
	void Start () {
        cr = cam.GetComponent<CarParameters>();
	}
	
    void OnPress()
    {
        speed = -1;
        cr.SetSpeed(speed);
    }
    void OnClick()
    {
        speed = 0;
        cr.SetSpeed(speed);
    }
}
