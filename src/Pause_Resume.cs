/*
 * Resumes play on click: clears the pause flag on the Trigger object's Finish, restores a time
 * scale of 1, hides its panel, re-enables the car's Wheel and hides the banner.
 */
using UnityEngine;

public class Pause_Resume : MonoBehaviour {
    LoadAsync la;
    public GameObject hide;
	// Use this for initialization
	void Start () {
        la = GameObject.Find("Player").GetComponent<LoadAsync>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnClick()
    {
        GameObject.Find("Trigger").GetComponent<Finish>().pause = false;
        Time.timeScale = 1;
        hide.SetActive(false);
        GameObject.Find("Sport Coupe").GetComponent<Wheel>().show = true;
        AdmobAd.Instance().HideBannerAd();
    }
}
