/*
 * Fills the game-over screen with one ranked entry for each ConsumableTierManager in the scene
 * when the screen becomes active. Each entry is instantiated under this object and set up from its
 * tier manager. It gets a rank label and a line with its score and name, and the top three ranks
 * are enlarged and coloured.
 */
using UnityEngine;

public class GameOverScreen : MonoBehaviour
{
    public GameObject gameOverDisplayPrefab;
    public Color[] rankColors;

    private void OnEnable()
    {
        ConsumableTierManager[] tierManagers = FindObjectsOfType<ConsumableTierManager>();
        for (int i = 0; i < tierManagers.Length; i++)
        {
            GameOverDisplay newDisplay = NewDisplay();
            newDisplay.InitializeAsBot(tierManagers[i]);
            SetDisplayText(newDisplay);
            ColorDisplayText(newDisplay);
        }
    }

    GameOverDisplay NewDisplay()
    {
        GameOverDisplay newDisplay = Instantiate(gameOverDisplayPrefab).GetComponent<GameOverDisplay>();
        newDisplay.transform.parent = transform;
        return newDisplay;
    }

    void SetDisplayText(GameOverDisplay display)
    {
        // The ordinal suffix sits in a smaller size tag so the number stands out; ranks above 3
        // get th.
        display.rank.text = RankTextFor(display.scoreRank);
        int score = display.bot.totalAmountConsumed;
        display.body.text = score + "pts " + display.bot.botName;
    }

    string RankTextFor(int rank)
    {
        if(rank == 1)
        {
            return "1<size=64>st</size>";
        }
        if(rank == 2)
        {
            return "2<size=64>nd</size>";
        }
        if(rank == 3)
        {
            return "3<size=64>rd</size>";
        }
        return rank + "<size=64>th</size>";
    }

    void ColorDisplayText(GameOverDisplay display)
    {
        if(display.scoreRank <= 3)
        {
            // Example: a rank label of size 40 becomes 60. rankColors needs at least three entries
            // to cover ranks 1 to 3.
            display.rank.fontSize = (int)Mathf.Round(display.rank.fontSize * 1.5f);
            if (display.scoreRank == 1)
            {
                display.rank.color = rankColors[0];
            }
            if (display.scoreRank == 2)
            {
                display.rank.color = rankColors[1];
            }
            if (display.scoreRank == 3)
            {
                display.rank.color = rankColors[2];
            }
        }
    }
}
