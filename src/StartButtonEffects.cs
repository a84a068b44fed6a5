/*
 * On start, pulses each listed object for five seconds, each in its own coroutine timed from when
 * it began.
 */
using UnityEngine;
using System.Collections;

public class StartButtonEffects : MonoBehaviour {

	public GameObject[] popupOnStart;

	void Start(){
		for(int i = 0; i < popupOnStart.Length; i++){
			StartCoroutine(Popup(popupOnStart[i]));
		}
	}

	IEnumerator Popup(GameObject go){
		float timeOffset = Time.time;
		while(Time.time - timeOffset < 5) {
			go.transform.localScale = Vector3.one * SirenTools.Effects.PopupPulseAtSpeedWithTimeOffset(5, timeOffset);
			yield return new WaitForEndOfFrame();
		}
	}
}
