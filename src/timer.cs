/*
 * Counts time down each frame, shows it as minutes and seconds, and sets gamecontroler's clear or
 * game-over flag by comparing score.myscore with targetscore.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class timer : MonoBehaviour {
    public Text timerLabel;
    private float minutes;
    private float seconds;
    public float time;
   public int targetscore ;

    public GameObject timelabel;
    private GameObject go;

    void Start()
    {
        timelabel.SetActive(true);   
    }

	void Update () {

		if (score.myscore>=targetscore && time>=0)
		{
			StartCoroutine(WaitAndClear());
		}
		if (time<=0 && score.myscore<targetscore) 
		{	
			gamecontroler.isgameover=true;
		}

		time -=Time.deltaTime;

		minutes = Mathf.Floor (time / 60);
		seconds = time % 60;
		// Caps the fraction so {1:00} never rounds up to 60; for example, 125.4 shows 2:05 and
		// 59.7 shows 0:59.
		if (seconds > 59)
			seconds = 59;

		timerLabel.text = "Timer : " + string .Format("{0:0}:{1:00}",minutes,seconds);

	}
	IEnumerator WaitAndClear()
	{
		yield return new WaitForSeconds(1.5f);
		gamecontroler.isgmeclear=true;

	}
	IEnumerator WaitAndGameOver()
	{
		yield return new WaitForSeconds(0);
		gamecontroler.isgameover=true;
		
	}



}
