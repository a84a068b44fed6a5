/*
 * Drives the round's flow and screens. StartIOGame spawns bots, starts the countdown and animates
 * start-screen objects out and gameplay objects in. Once the countdown completes,
 * StartIOGameWithCountdownComplete turns on touch input and every Bot. EndIOGame hides gameplay
 * objects, shows the game-over screen, and shortly afterwards removes the Bot components and touch
 * controls, which stops bot movement and player input. A banner ad shown at start is hidden at
 * game over, and the continue button reloads the current scene for a new round.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SirenTools;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Heyzap;

public class IOManager : MonoBehaviour
{
    public GameObject gameOverScreen, deathScreen;
    public TouchControls touchControls;
    public GameObject[] hideOnStart;
    public GameObject[] unhideOnStart;
    public GameObject[] hideOnGameOver;
    public StartCountdown startCountdown;
    public BotManager botManager;
    public GameObject controlsDemo;

    public CanvasScaler canvasScaler;

    public void StartIOGame()
    {
        botManager.LoadBots();
        startCountdown.Play();

        for(int i = 0; i < hideOnStart.Length; i++)
        {
            StartCoroutine(PopdownGameObject(hideOnStart[i]));
        }
        for (int i = 0; i < unhideOnStart.Length; i++)
        {
            StartCoroutine(PopupGameObject(unhideOnStart[i]));
        }
    }

    /// <summary>
    /// Activates the object, then scales it with the pop-up pulse for three seconds.
    /// </summary>
    IEnumerator PopupGameObject(GameObject go)
    {
        float timeOffset = Time.time;

        go.SetActive(true);
        while (Time.time - timeOffset < 3)
        {
            go.transform.localScale = Vector3.one * Effects.PopupPulseAtSpeedWithTimeOffset(5, timeOffset);
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Runs the pop-down pulse for three seconds before deactivating, so the object stays visible
    /// while it shrinks.
    /// </summary>
    IEnumerator PopdownGameObject(GameObject go)
    {
        float timeOffset = Time.time;
        while (Time.time - timeOffset < 3)
        {
            go.transform.localScale = Vector3.one * Effects.PopdownPulseAtSpeedWithTimeOffset(5, timeOffset);
            yield return new WaitForEndOfFrame();
        }
        go.SetActive(false);
    }

    internal void StartIOGameWithCountdownComplete()
    {
        touchControls.gameActive = true;

        Bot[] bots = FindObjectsOfType<Bot>();
        for(int i = 0; i < bots.Length; i++)
        {
            // Bots switch themselves off on their first enable; this is what lets them start
            // moving.
            bots[i].enabled = true;
        }

        StartCoroutine(PopdownGameObject(controlsDemo));

        Siren.Analytics.PlayerStartedARound();
    }

    internal void EndIOGame()
    {
        for (int i = 0; i < hideOnGameOver.Length; i++)
        {
            StartCoroutine(PopdownGameObject(hideOnGameOver[i]));
        }

        gameOverScreen.SetActive(true);
        // Invoke finds DisableBotsAndPlayer by its name string, so the string and the method name
        // must stay in step.
        Invoke("DisableBotsAndPlayer", 0.05f);
        Siren.Analytics.PlayerCompletedARound();

        HZBannerAd.Hide();
    }

    void Start()
    {
        HZBannerShowOptions options = new HZBannerShowOptions();
        options.Position = "top";
        HZBannerAd.ShowWithOptions(options);
    }

    void DisableBotsAndPlayer()
    {
        Bot[] bots = FindObjectsOfType<Bot>();
        for (int i = 0; i < bots.Length; i++)
        {
            // Destroys only the Bot components, which leaves the bot objects and their tier
            // managers in place for the game-over screen.
            Destroy(bots[i]);
        }

        Destroy(touchControls);
    }

    string WinnerName()
    {
        ScoreboardDisplay[] boards = FindObjectsOfType<ScoreboardDisplay>();
        for (int i = 0; i < boards.Length; i++)
        {
            if(boards[i].Rank() == 1)
            {
                return boards[i].bot.botName;
            }
        }
        // Returned when no scoreboard display reports rank 1.
        return "Fiery error! Can't find winner :(";
    }

    internal void ShowDeathScreen()
    {
        deathScreen.SetActive(true);
    }

    internal void HideDeathScreen()
    {
        deathScreen.SetActive(false);
    }

    public void ContinueButton()
    {
        // Reloading the active scene by name restarts the round from scratch.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

}
