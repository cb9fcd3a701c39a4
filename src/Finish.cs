/*
 * Runs a level's outcome. timerLevel counts down, and the level is lost when it reaches zero. A
 * separate timer runs only while all four wheel colliders are inside this trigger, and the level
 * is won when that timer reaches zero. Start finds the result, pause and timer UI by name and
 * hides it; Update then drives the labels, freezes time and shows the matching panel. Other
 * scripts set pause and lose directly. Win and loss counters kept in PlayerPrefs decide when an
 * interstitial ad is shown.
 */
using UnityEngine;

public class Finish : MonoBehaviour {
	
    /// <summary>
    /// Seconds left in the level; it counts down only while none of win, lose or pause is set.
    /// </summary>
    public float timerLevel;
    /// <summary>
    /// Seconds all four wheels must stay inside the trigger; it is reset to 3 whenever any wheel
    /// leaves.
    /// </summary>
    public float timer = 5;
    public GUISkin skin;
    public bool show;
    public bool win = false;
    public bool lose = false;
    public bool pause = false;
    public GUISkin timerSkin;
    public GUISkin restart;
    public GUISkin next;
    public GUISkin mainmenu;
    public GUISkin resume;
    public Font guiFont;
    public Texture2D twin;
    public Texture2D tlose;
    public Texture2D FrameTop;
    public Texture2D FrameBottom;
    public Texture2D bg2;
    public Texture2D pauseTexture;
    GameObject checking;
    GameObject checkTimer;
    UILabel levelTimer;
    UILabel checkTimerLabel;
    public GameObject showWin;
    public GameObject showLose;
    public GameObject showPause;
    /// <summary>
    /// Each flag is true while the wheel object of the matching name (front or rear, left or right)
    /// is inside the trigger.
    /// </summary>
    public bool fleft;
    public bool fright;
    public bool bleft;
    public bool bright;
    /// <summary>
    /// Guards that make the interstitial preload, the win panel and each ad counter run only once
    /// per level.
    /// </summary>
    bool loadInterstitial = true;
    bool showWinPanel = true;
    bool showLoseInt = true;
    bool showWinInt = true;
    LoadAsync la;
	void Start () 
    {
        // Restores normal time, because the win, lose and pause paths set the scale to 0 or near
        // 0.
        Time.timeScale = 1;
        la = GameObject.Find("Player").GetComponent<LoadAsync>();
        checking = GameObject.Find("chekingTimer");
        checkTimer = GameObject.Find("Timer");
        levelTimer = GameObject.Find("levelTimer").GetComponent<UILabel>();
        showWin = GameObject.Find("Win");
        showLose = GameObject.Find("Fail");
        showPause = GameObject.Find("Pause");
        // The panels are found while still active and only then hidden, because GameObject.Find
        // does not return inactive objects.
        showWin.SetActive(false);
        showLose.SetActive(false);
        showPause.SetActive(false);
        checkTimerLabel = checkTimer.GetComponent<UILabel>();
        checkTimerLabel.text = string.Empty;
        checking.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
    {
        if ((timerLevel > 0)&&(!win)&&(!lose)&&(!pause))
        {
            timerLevel -= Time.deltaTime;
            levelTimer.text = "Time: " + Mathf.Round(timerLevel).ToString();
        }
        // This runs once, since setting lose stops it from repeating. If timerLevel is left at 0,
        // the level is lost on the first frame.
        if ((timerLevel <= 0)&&(!lose))
        {
            Time.timeScale = 0;
            checking.SetActive(false);
            showLose.SetActive(true);
            GameObject.Find("Sport Coupe").GetComponent<Wheel>().show = false;
            lose = true;
        }
        // Repeats every frame while the level is stopped, keeping the HUD cleared and the banner
        // shown.
        if (pause || win || lose)
        {
            levelTimer.text = string.Empty;
            checkTimerLabel.text = string.Empty;
            checking.SetActive(false);
            checkTimer.SetActive(false);
            AdmobAd.Instance().ShowBannerAd();
        }
        if (lose && showLoseInt)
        {
            int loseCount = PlayerPrefs.GetInt("lose");
            loseCount++;
            Debug.Log("Lose:" +loseCount);
            // Every sixth loss shows an interstitial and resets the count. For example, a stored 5
            // becomes 6 here, so the ad runs and 0 is saved.
            if (loseCount < 6)
            {
                PlayerPrefs.SetInt("lose", loseCount);
            }
            else if(loseCount >=6)
            {
                AdmobAd.Instance().LoadInterstitialAd();
                AdmobAd.Instance().ShowInterstitialAd();
                PlayerPrefs.SetInt("lose", 0);
            }
            showLoseInt = false;
        }
        if (win && showWinInt)
        {   
            int winCount = PlayerPrefs.GetInt("winCount");
            winCount++;
            Debug.Log("Win:"+winCount);
            // Wins follow the same scheme with a threshold of 4.
            if (winCount < 4)
            {
                PlayerPrefs.SetInt("winCount", winCount);
            }
            else if(winCount >= 4)
            {
                AdmobAd.Instance().LoadInterstitialAd();
                AdmobAd.Instance().ShowInterstitialAd();
                PlayerPrefs.SetInt("winCount", 0);
            }
            showWinInt = false;
        }
        if (win && loadInterstitial)
        {

            // From scene index 3 on, an interstitial is preloaded once runCount, which
            // MainMenu_Button.Start increases, is above 1.
            if (Application.loadedLevel >= 3)
            {

                int runCount = PlayerPrefs.GetInt("runCount");
                if (runCount > 1)
                {
                    AdmobAd.Instance().LoadInterstitialAd();
                }
                loadInterstitial = false;
            }
        }
        if ((!pause)&&(!win)&&(!lose))
        {
            checkTimer.SetActive(true);
        }
        // The timer counts down only while all four flags hold. It starts at 5, so the first hold
        // needs 5 seconds; after any wheel exit resets it, a hold needs 3.
        if (fleft && fright && bleft && bright)
        {
            timer -= Time.deltaTime;
            checking.SetActive(true);
            checkTimerLabel.text = timer.ToString("0.00");
            show = true;
        }
        
        // Once the timer reaches zero it stays there, so the win state and frozen time are
        // reapplied every frame, but the panel is shown only once.
        if (timer <= 0)
        {
            GameObject.Find("Sport Coupe").GetComponent<Wheel>().show = false;

            if (showWinPanel)
            {
                showWin.SetActive(true);
                showWinPanel = false;
            }
            
            
            levelTimer.text = string.Empty;
            win = true;
            Time.timeScale = 0.000000001f;
        }
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "Coupe_Wheel_Front_L")
        {
            fleft = true;
        }
        if (col.gameObject.name == "Coupe_Wheel_Front_R")
        {
            fright = true;
        }
        if (col.gameObject.name == "Coupe_Wheel_Rear_L")
        {
            bleft = true;
        }
        if (col.gameObject.name == "Coupe_Wheel_Rear_R")
        {
            bright = true;
        }
    }

    
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.name == "Coupe_Wheel_Front_L")
        {
            fleft = false;
            timer = 3;
            checking.SetActive(false);
            show = false;

        }
        if (col.gameObject.name == "Coupe_Wheel_Front_R")
        {
            fright = false;
            timer = 3;
            checking.SetActive(false);
            show = false;
        }
        if (col.gameObject.name == "Coupe_Wheel_Rear_L")
        {
            bleft = false;
            timer = 3;
            checking.SetActive(false);
            show = false;
        }
        if (col.gameObject.name == "Coupe_Wheel_Rear_R")
        {
            bright = false;
            timer = 3;
            checking.SetActive(false);
            show = false;
        }
        
    }

    void OnGUI()
    {
        if (!pause)
        {
            GUI.skin = skin;


            GUI.skin.font = guiFont;


            if (win)
            {
            }
            if (lose)
            {
            }
        }
    }

    /// <summary>
    /// Toggles pause. Resuming restores time and hides the banner; pausing leaves the banner to
    /// Update's stopped branch.
    /// </summary>
    public void Pause()
    {
        pause = !pause;
        if (pause)
            Time.timeScale = 0;
        else
        {
            Time.timeScale = 1;
            AdmobAd.Instance().HideBannerAd();
        }
    }
}
