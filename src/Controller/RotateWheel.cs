using UnityEngine;

public class RotateWheel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns about negative Z at 100 degrees per second, frame-rate independent.
		transform.Rotate (-Vector3.forward * Time.deltaTime * 100);
	}
}
