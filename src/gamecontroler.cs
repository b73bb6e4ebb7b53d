/*
 * Drives a level's pause, game-over and clear states from three static flags that other scripts
 * also set, such as the timer setting isgameover or isgmeclear. Start resets the flags, and each
 * Update then hides the HUD, UI and player, pauses audio, freezes time and shows the panel for
 * whichever state is set. The public methods are button handlers that restore time and audio
 * before resuming, reloading or changing scene.
 */
using UnityEngine;
using System.Collections;
using ControlFreak2;
public class gamecontroler : MonoBehaviour {

    /// <summary>
    /// Static, so these survive scene loads; Start must reset them or one level's state would carry
    /// into the next.
    /// </summary>
    public static bool ispause;
    public GameObject gameover;
	public GameObject gameclear;
	public GameObject gamepause;
    public int targetscore;
    public GameObject MainUi;
    public GameObject ui2freak;
    public GameObject player;
    public static bool isgameover;
	public static bool isgmeclear;
    public GameObject HudUi;
    /// <summary>
    /// One-shot guards, set true in Start, so each ShowSequence call below fires once per scene
    /// load even though Update reaches it every frame the state holds.
    /// </summary>
    bool overad;
    bool sucad;
    bool pausead;

    void Start()
	{
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        player.SetActive(true);
        gameover.SetActive(false);
		gameclear.SetActive(false);
		gamepause.SetActive (false);
		ispause = false;
		isgameover=false;
		isgmeclear=false;
        MainUi.SetActive(true);
        HudUi.SetActive(true);
        ui2freak.SetActive(true);
        Time.timeScale = 1;
        overad = true;
        pausead = true;
        sucad = true;

        AudioListener.pause = false;
    }

	IEnumerator WaitAndClear()
	{
		yield return new WaitForSeconds(2);
		isgmeclear=true;
	}
	void Update()
	{
		// Starts a new coroutine on every frame the score stays at or above targetscore; the first
		// to finish two seconds later sets isgmeclear.
		if(score.myscore>=targetscore)
		{
			StartCoroutine(WaitAndClear());
		}
        if (CF2Input.GetKeyDown(KeyCode.Escape))
        {
            ispause = true;

        }
        if (ispause)
        {
            HudUi.SetActive(false);
            // WaitForSeconds counts scaled time, so pending coroutines stall while timeScale is 0.
            Time.timeScale = 0.0F;
            player.SetActive(false);

            AudioListener.pause = true;
            if (pausead)
            {
                GSSdk.Instance.ShowSequence(2);
                pausead = false;
            }
            MainUi.SetActive(false);
            ui2freak.SetActive(false);
            gamepause.SetActive(true);
        }
		else
			gamepause.SetActive(false);


        // Runs before the clear check and resets isgmeclear, so if both flags are set in one
        // frame, the game-over panel wins.
        if (isgameover == true)
        {
            AudioListener.pause = true;
            isgmeclear = false;
            HudUi.SetActive(false);
            ispause = false;

            if (overad)
            {
                GSSdk.Instance.ShowSequence(3);
                overad = false;
            }
            player.SetActive(false);
            MainUi.SetActive(false);
            ui2freak.SetActive(false);
            Time.timeScale = 0;
            gameover.SetActive(true);
        }


        if(isgmeclear==true)
		{
			string now=Application.loadedLevelName;
			print (now);
			// Records this scene's name as cleared with value 1, written again on every frame the
			// flag stays set.
			PlayerPrefs.SetInt(now,1);
            AudioListener.pause = true;
            ispause = false;
            isgameover = false;
            HudUi.SetActive(false);
            player.SetActive(false);
            if (sucad)
            {
                GSSdk.Instance.ShowSequence(3);
                sucad = false;
            }
            MainUi.SetActive(false);
            ui2freak.SetActive(false);
            Time.timeScale=0;	
			gameclear.SetActive(true);
		}

	}

	public void gotmenu()
	{
        AudioListener.pause = false;
        Time.timeScale = 1;
        Application.LoadLevel (0);
        GSSdk.Instance.ShowSequence(0);
	}
	public void FREEMODEOLD()
	{
        AudioListener.pause = false;
        Time.timeScale = 1;
        Application.LoadLevel (7);
	}
	public void FREEMONEW()
	{
        AudioListener.pause = false;
        Time.timeScale = 1;
        Application.LoadLevel (13);
	}
	
	public void gotEXPERT()
	{
        AudioListener.pause = false;
        Time.timeScale = 1;
        Application.LoadLevel (1);
    }

	public void retrygame()
    {
        HudUi.SetActive(true);
        player.SetActive(true);
        AudioListener.pause = false;
        MainUi.SetActive(true);
        ui2freak.SetActive(true);
        Time.timeScale=	1;
			// Reloads the current scene by build index, which reruns Start and resets the static
			// flags.
			Application.LoadLevel(Application.loadedLevel);
	}
	public void resumegame()
	{
        AudioListener.pause = false;
        HudUi.SetActive(true);
        MainUi.SetActive(true);
        ui2freak.SetActive(true);
        gamepause.SetActive(false);
        Time.timeScale =1;
		ispause=false;
        player.SetActive(true);

    }





	public void gotnext()
	{
        AudioListener.pause = false;
        MainUi.SetActive(true);
        ui2freak.SetActive(true);
        Time.timeScale=1;
		Application.LoadLevel(Application.loadedLevel+1);

	}

	/// <summary>
	/// Only freezes time and raises ispause; Update then hides the UI, pauses audio and shows
	/// gamepause.
	/// </summary>
	public void pausebutton()
	{
        Time.timeScale = 0.0F;
        AudioListener.pause = false; 
		ispause=true;
	}



}
