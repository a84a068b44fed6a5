/*
 * Sets up one game-over row, placed by the bot's scoreboard rank and tinted orange for the player.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverDisplay : MonoBehaviour {

	public Text rank, body;

	internal ConsumableTierManager bot;
	internal ScoreboardDisplay scoreboardDisplay;
	internal int scoreRank;

	internal void InitializeAsBot(ConsumableTierManager botSetAs){
		bot = botSetAs;
		scoreboardDisplay = bot.scoreboardDisplay;
		scoreRank = scoreboardDisplay.Rank( );
		transform.localScale = Vector3.one;
		// Rank 1 sits at y 320, and each lower rank moves 192 further down.
		transform.localPosition = ( new Vector2(96, 512 + scoreRank * -192));
		if(bot.isPlayer) GetComponent<Image>().color = new Color(1, 0.5f, 0);
	}
}
