/*
 * Runs a 120-second match clock. Four seconds after enabling, it starts timing, shows the
 * remaining time each frame, posts banner warnings, and calls IOManager.EndIOGame once when time
 * is up.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using Siren.Feedback;
using System.Collections.Generic;

public class Timer : MonoBehaviour {
	
	Text timer;
	public ConsumableTierManager playerTierManager;
	float startTime, gameLength = 120;
	public IOManager ioManager;
	public BannerMessage bannerFeedback;
	bool gameOver;
	bool hasTimerStarted;

	void OnEnable () {
		Invoke("StartTimer", 4);
	}

	void StartTimer(){
		startTime = Time.time;
		timer = GetComponent<Text>();
		StartCoroutine(TimeWarnings());
		hasTimerStarted = true;
	}

	void Update () {
		if(hasTimerStarted){
			timer.text = TimeLeft();
			if( Time.time - startTime > gameLength && !gameOver ){
				ioManager.EndIOGame();
				gameOver = true;
			}
		}
	}

	string TimeLeft(){
		if( Time.time - startTime <= gameLength ){
			// With 75.4 s elapsed, 44.6 s remain, and TimeSpan gives Minutes 0 and Seconds 44,
			// which shows as 00:44.
			TimeSpan t = TimeSpan.FromSeconds( gameLength - (Time.time - startTime) );
			return string.Format("{0:D2}:{1:D2}", t.Minutes, t.Seconds);
		} else {
			return "0:00";
		}	
	}

	IEnumerator TimeWarnings(){
		yield return new WaitForSeconds(60);
		bannerFeedback.DisplayMessage("60 seconds left!", Color.red);

		// Warnings come 60 s and 115 s after the start, then a count of 4, 3, 2, 1 follows at
		// one-second steps.
		yield return new WaitForSeconds(55);
		bannerFeedback.DisplayMessage("5 seconds left!", Color.red);

		for(int i = 0; i < 4; i++) {
			yield return new WaitForSeconds(1);
			bannerFeedback.DisplayMessage(string.Empty + (4 - i), Color.red);
		}
	}
}
