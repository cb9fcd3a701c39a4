/*
 * Drives the CarControl on the same object every frame. Steering normally follows the Wheel angle.
 * When debug is on, A and D ramp a steering value, and releasing both eases it back toward 0. W
 * and S set the speed, and Escape loads scene 0.
 */
using UnityEngine;

public class CarParameters : MonoBehaviour 
{

    private CarControl carControl;
    private Wheel wheel;
    public bool debug = false;
    private float steering;
	void Start () 
    {
        carControl = gameObject.GetComponent<CarControl>();
        wheel = gameObject.GetComponent<Wheel>();
        AdmobAd.Instance().HideBannerAd();
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (!debug)
        {
            // Scales and negates the wheel angle, so an angle of 100 gives SetHor(-0.5).
            carControl.SetHor(-wheel.wheelAngle * 0.005f);
        }
         
        else
        {

            if (Input.GetKey(KeyCode.A))
            {
                // Steering moves by Time.deltaTime per frame and stops stepping once it reaches
                // -1.
                if (steering > -1)
                {
                    steering -= Time.deltaTime;
                }
                carControl.SetHor(steering);
            }
            if (Input.GetKey(KeyCode.D))
            {
                if (steering < 1)
                {
                    steering += Time.deltaTime;
                }
                carControl.SetHor(steering);
            }
            if ((!Input.GetKey(KeyCode.A)) && (!Input.GetKey(KeyCode.D)))
            {
                // With no key held, steering returns toward 0 at twice the turning rate.
                if (steering > 0)
                {
                    steering -= Time.deltaTime * 2;
                }
                else if (steering < 0)
                {
                    steering += Time.deltaTime * 2;
                }
                carControl.SetHor(steering);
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
    /// <summary>
    /// Shared by the keyboard and the Gas and Break buttons; the value goes straight to
    /// CarControl.SetVert.
    /// </summary>
    public void SetSpeed(float speed)
    {
        carControl.SetVert(speed);
    }

}
