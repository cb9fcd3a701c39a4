/*
 * Waits timer seconds, then loads the scene index held by the Index object's LevelIndex through
 * LoadAsync.
 */
using UnityEngine;

public class LoadAssyncLevel : MonoBehaviour {

    LoadAsync la;
    LevelIndex li;
    public float timer = 1.5f;
    // Use this for initialization
    void Start()
    {
        la = GetComponent<LoadAsync>();
        li = GameObject.Find("Index").GetComponent<LevelIndex>();
        // The previous level may have left time frozen, and at a scale of 0 the timer would never
        // run out.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (timer > 0)
        {
            timer -= Time.deltaTime;
        }
        if (timer <= 0)
        {
            la.LoadLevel(li.levelIndex);
        }
    }
}
