/*
 * Shows one bot's scoreboard row. InitializeAsBot links the row and the bot both ways. Each frame,
 * Update computes the rank, puts the top three in rank slots and the player in a fixed lower slot,
 * and hides the rest.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class ScoreboardDisplay : MonoBehaviour {

	internal ConsumableTierManager bot;

	Text text;
	Image background;

	internal void InitializeAsBot(ConsumableTierManager botSetAs){
		bot = botSetAs;
		bot.scoreboardDisplay = this;
		text = GetComponentInChildren<Text>();
		background = GetComponent<Image>();
		if(bot.isPlayer) GetComponent<Image>().color = new Color(1, 0.5f, 0);
	}

	void Update(){
		int rank = Rank();
		if( rank <= 3 ){
			text.enabled = true;
			background.enabled = true;
			int botScore = bot.totalAmountConsumed;
			text.text = rank + " - " + botScore + " pts " + bot.botName;
			transform.localPosition = new Vector2(-320,-128 * rank);
		} else if( bot.isPlayer ){
			text.enabled = true;
			background.enabled = true;
			int botScore = bot.totalAmountConsumed;
			text.text = rank + " - " + botScore + " pts " + bot.botName;
			transform.localPosition = new Vector2(-320,-576);
		} else {
			text.enabled = false;
			background.enabled = false;
		}
	}

	/// <summary>
	/// Counts every bot with a higher totalAmountConsumed. Bots with an equal score, this bot
	/// included, are then ordered by the sum of their first two botName characters, higher sum
	/// first, so each botName needs at least two characters.
	/// </summary>
	internal int Rank(){
		ConsumableTierManager[] bots = FindObjectsOfType<ConsumableTierManager>();
		int rank = 0;
		int botScore = bot.totalAmountConsumed;
		List<ConsumableTierManager> tieBots = new List<ConsumableTierManager>();

		for(int i = 0; i < bots.Length; i++){
			int otherBotScore = bots[i].totalAmountConsumed;
			if( otherBotScore > botScore) rank++;
			else if(otherBotScore == botScore) tieBots.Add(bots[i]);
		}

		if( tieBots.Count == 0 ) return rank + 1;

		int rankInTies = 0;
		int tieBreaker = Convert.ToInt32(bot.botName[0]) + Convert.ToInt32(bot.botName[1]);

		for( int i = 0; i < tieBots.Count; i++){
			int otherBotTieBreaker = Convert.ToInt32(tieBots[i].botName[0]) + Convert.ToInt32(tieBots[i].botName[1]);
			// For example, with scores 8, 8 and 5, the two 8s start at rank 1, and the one with
			// the smaller name sum adds 1 to get rank 2.
			if( otherBotTieBreaker > tieBreaker ) rankInTies++;
		}
		return rank + 1 + rankInTies;
	}
}
