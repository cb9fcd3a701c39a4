using UnityEngine;

public class CarParameters : MonoBehaviour 
{

    private CarControl cr;
    private Wheel wh;
    public bool debug = false;
    private float speed;
	void Start () 
    {
        cr = gameObject.GetComponent<CarControl>();
        wh = gameObject.GetComponent<Wheel>();
        AdmobAd.Instance().HideBannerAd();
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (!debug)
        {
            cr.SetHor((-wh.wheelAngle * 0.005f));
        }
         
        else
        {

            if (Input.GetKey(KeyCode.A))
            {
                if (speed > -1)
                {
                    speed -= Time.deltaTime;
                }
                cr.SetHor(speed);
            }
            if (Input.GetKey(KeyCode.D))
            {
                if (speed < 1)
                {
                    speed += Time.deltaTime;
                }
                cr.SetHor(speed);
            }
            if ((!Input.GetKey(KeyCode.A)) && (!Input.GetKey(KeyCode.D)))
            {
                if (speed > 0)
                {
                    speed -= Time.deltaTime * 2;
                }
                else if (speed < 0)
                {
                    speed += Time.deltaTime * 2;
                }
                cr.SetHor(speed);
            }
        }
            if (Input.GetKey(KeyCode.Escape))
            {
                Application.LoadLevel(0);

            }

            if (Input.GetKeyDown(KeyCode.W))
            {
                SetSpeed(1f);
            }
            if (Input.GetKeyUp(KeyCode.W))
            {
                SetSpeed(0);
            }
            if (Input.GetKeyDown(KeyCode.S))
            {
                SetSpeed(-1);
            }
            if (Input.GetKeyUp(KeyCode.S))
            {
                SetSpeed(0);
            }
        
	}
    public void SetSpeed(float veh)
    {
        cr.SetVert(veh);
    }

}
