/*
 * Plays the Open animation on obj when a Player-tagged collider enters this trigger, and the Close
 * animation when it leaves.
 */
using UnityEngine;

public class Barier : MonoBehaviour {

    public GameObject obj; 
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            obj.animation.Play("Open");
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.tag == "Player")
        {
            obj.animation.Play("Close");
        }
    }
}
