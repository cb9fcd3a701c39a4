using UnityEngine;

public class PauseScript : MonoBehaviour {
	public GameObject show;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnClick()
	{
		GameObject.Find ("Trigger").GetComponent<Finish> ().pause = true;
		GameObject.Find ("Sport Coupe").GetComponent<Wheel> ().show = false;
		AdmobAd.Instance ().ShowBannerAd ();
		show.SetActive (true);
		// Zero time scale stops physics and scaled deltaTime until a button sets it back to 1.
		Time.timeScale = 0;
	}
}
