/*
 * Keeps one music player alive across scene loads and cycles through the clip array on its
 * AudioSource. It removes itself once scene index 0 is loaded.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	public AudioClip[] sounds;
	int soundIndex;
	public GameObject show;
	public GameObject hide;
	// Use this for initialization
	void Start () {
		soundIndex = 0;
		DontDestroyOnLoad (gameObject);
		// The count includes every object tagged Sounds, so two or more means another player
		// exists and this copy is destroyed.
		if (GameObject.FindGameObjectsWithTag ("Sounds").Length >= 2) {
			Destroy (gameObject);
		}
		AudioListener.volume = PlayerPrefs.GetInt ("Volume");
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Application.loadedLevel == 0) {
			Destroy (gameObject);
		}
		if(!audio.isPlaying){
			Debug.Log ("Play");
			audio.clip = sounds[soundIndex];
			audio.Play ();
			soundIndex ++;
			// Wraps around, so three clips play 0, 1, 2, 0 and so on; at least one clip is
			// required.
			if(soundIndex >= sounds.Length){
				soundIndex = 0;
			}
		}

	}
}
