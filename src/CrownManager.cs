/*
 * Crowns the top-ranked bot. Load, which Scoreboard calls after building its displays, caches
 * every ScoreboardDisplay. Each frame, Update finds the rank-1 display, then sizes, raises and
 * spins the crown over that bot.
 */
using UnityEngine;

public class CrownManager : MonoBehaviour {

	ScoreboardDisplay[] bots;
	bool botsLoaded;
	ScoreboardDisplay currentWinner;

	internal void Load(){
		bots = FindObjectsOfType<ScoreboardDisplay>();
		currentWinner = bots[0];
		botsLoaded = true;
	}

	void Update(){
		if(botsLoaded){
			ConsumableTierManager winner = Winner().bot;
			float botTier = winner.currentTier;
			// Tiers above 6 are doubled and tiers above 9 are tripled, so tier 10 gives scale 99.9
			// and height 39.9.
			if(botTier > 9) botTier *= 3;
			else if(botTier > 6) botTier *= 2;
			transform.localScale = Vector3.one * botTier * 3.33f;
			Vector3 botPosition = winner.GetComponent<Rigidbody>().position;
			transform.position = new Vector3(botPosition.x, botTier * 1.33f, botPosition.z);
			transform.Rotate( Vector3.up * 45f * Time.deltaTime);
		}
	}

	ScoreboardDisplay Winner(){
		bool isOldWinner = (currentWinner.Rank( ) == 1);
		if( isOldWinner ) return currentWinner;
		for(int i = 0; i < bots.Length; i++){
			if( bots[i].Rank( ) == 1 ) {
				currentWinner = bots[i];
				return bots[i];
			}
		}
		Debug.Log("Error: Cannot find winner to crown");
		return currentWinner;
	}
}
