/*
 * Shows a logo once for 3.4 seconds, then reveals the UI and sound objects. The first instance
 * persists across loads, so later copies skip the logo.
 */
using UnityEngine;
using System.Collections;

public class VideoController : MonoBehaviour
{
	public	bool	play;
	public GameObject logo;
	public GameObject UIObject;
	public GameObject Sound;
	void	Start()
	{
		// A second Video-tagged object means the logo already ran, so this copy reveals the UI at
		// once and removes itself.
		if (GameObject.FindGameObjectsWithTag ("Video").Length >= 2) {
			UIObject.SetActive (true);
			Sound.SetActive(true);
			Destroy (gameObject);
		} else {
			DontDestroyOnLoad (gameObject);
			play = true;
			logo.SetActive (true);
			StartCoroutine ("LogoShow");
			Debug.Log ("LogoShoww");
		}
	}
	
	IEnumerator LogoShow()
	{
		Debug.Log ("LogoShow");
		// play stays true during this wait.
		yield return new WaitForSeconds (3.4f);
		logo.SetActive (false);
		UIObject.SetActive (true);
					Sound.SetActive(true);
		play = false;
		Debug.Log ("hide");
	}

	
}
