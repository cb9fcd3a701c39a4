/*
 * When the car hits an object tagged Prer, it plays the fail clip once, freezes time, shows the
 * show panel, marks the Trigger's Finish as paused and lost, hides the Wheel and shows a banner
 * ad.
 */
using UnityEngine;

public class CarController : MonoBehaviour {

    public AudioClip fail; 
    public GameObject show;


    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Prer")
        {
            Debug.Log("Debug");
            audio.clip = fail;
            audio.loop = false;
            audio.pitch = 1;
            audio.volume = 1;
            audio.Play();
            Time.timeScale = 0;
            show.SetActive(true);
            GameObject.Find("Trigger").GetComponent<Finish>().pause = true;
            gameObject.GetComponent<Wheel>().show = false;
            GameObject.Find("Trigger").GetComponent<Finish>().lose = true;
            AdmobAd.Instance().ShowBannerAd();
        }
    }
}
