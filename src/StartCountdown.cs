/*
 * When Play is called, fades the background to half opacity, pulses 3, 2, 1 and GO! for one second
 * each, shrinks this object away, then tells IOManager the countdown is complete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SirenTools;
using UnityEngine.UI;

public class StartCountdown : MonoBehaviour {

	public Image background;
	public Text countdown;
	public IOManager ioManager;
	
	internal void Play(){
		StartCoroutine(Countdown());
	}

	IEnumerator Countdown(){
		float opacity = 0f;
		// Stops once the image's alpha reaches 0.5; opacity moves 5 per second, so from 0 this
		// takes about 0.1 s.
		while(background.color.a < 0.5f){
			opacity = Mathf.MoveTowards(opacity, 0.5f, 5 * Time.deltaTime);
			OpacityHelper.SetImageToOpacity(background, opacity);
			yield return new WaitForEndOfFrame();
		}

		for(int i = 0; i < 4; i++){
			float timeOffset = Time.time;
			if(i != 3) countdown.text = string.Empty + (3 - i);
			else {
				countdown.fontSize = 180;
				countdown.text = "GO!";
			}

			while(Time.time - timeOffset < 1){
				countdown.transform.localScale = Vector3.one * 1.25f * Effects.PopupPulseAtSpeedWithTimeOffset(5, timeOffset);
				yield return new WaitForEndOfFrame();
			}
		}

		float popdownTimeOffset = Time.time;
		while(transform.localScale.x > 0){
			transform.localScale = Vector3.one * Effects.PopdownPulseAtSpeedWithTimeOffset(5, popdownTimeOffset);
			yield return new WaitForEndOfFrame();
		}
		transform.localScale = Vector3.zero;
		ioManager.StartIOGameWithCountdownComplete();
	}
}
