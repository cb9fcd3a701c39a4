/*
 * Toggles global audio between muted and full volume on click and saves the choice under the
 * Volume preference, which is read back at start.
 */
using UnityEngine;

public class Volume : MonoBehaviour {
	bool volumeOn = true;

	// Use this for initialization
	void Start () {
		int volume = PlayerPrefs.GetInt ("Volume");
				// A missing key reads as 0, so audio starts muted; any value other than 0 or 1
				// leaves both untouched.
				if (volume == 0) {
						AudioListener.volume = 0;
			volumeOn = false;
				}
				if (volume == 1) {
						AudioListener.volume = 1;
			volumeOn = true;
				}
	}
	
	// Update is called once per frame
	void Update () {
		
	
	}
	void OnClick(){
		volumeOn = !volumeOn;
		if (volumeOn) {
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
