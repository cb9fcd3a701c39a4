using UnityEngine;

public class LevelIndex : MonoBehaviour {
    public int levelIndex;

	// Use this for initialization
	void Start () 
    {
	    // A copy arriving with a reloaded scene finds the persisted one and destroys itself.
	    if(GameObject.FindGameObjectsWithTag("Index").Length >= 2)
        {
            Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
