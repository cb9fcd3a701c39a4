using UnityEngine;

public class Volume : MonoBehaviour {
	bool vkl = true;

	// Use this for initialization
	void Start () {
		int tt = PlayerPrefs.GetInt ("Volume");
				if (tt == 0) {
						AudioListener.volume = 0;
			vkl = false;
				}
				if (tt == 1) {
						AudioListener.volume = 1;
			vkl = true;
				}
	}
	
	// Update is called once per frame
	void Update () {
		
	
	}
	void OnClick(){
		vkl = !vkl;
		if (vkl) {
						AudioListener.volume = 1;
						PlayerPrefs.SetInt ("Volume", 1);
				}
		else
		{
			AudioListener.volume = 0;
			PlayerPrefs.SetInt("Volume",0);
		}
	}
}
