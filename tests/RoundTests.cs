/*
 * Drives whole rounds through the Play helpers and the Host clock, then checks what a player would
 * see. Covered are the countdown, the two-minute clock and its banners, touch steering, the ranked
 * game-over list, the scene rebuilt by Continue, and the analytics and banner ad calls. Each test
 * boots the scene anew.
 */
using System.Collections.Generic;
using System.Linq;
using GameAnalyticsSDK.Wrapper;
using Heyzap;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests
{
    [Fact]
    public void StartingARoundSpawnsNamedBotsCountsDownThenSwitchesThemOn()
    {
        // Boot rather than Round, so the steps of the countdown itself can be watched.
        IOManager ioManager = Play.Boot();
        ioManager.StartIOGame();
        Assert.True(ioManager.startCountdown.background.color.a < 0.5f);
        List<string> countdown = new List<string>();
        // The 10-second cap turns a countdown that never ends into a failed assertion instead of
        // an endless loop.
        while (!ioManager.touchControls.gameActive && Time.time < 10)
        {
            Host.Step();
            // Only changes are recorded, so the list holds each distinct text once, starting with
            // the empty text shown before the countdown.
            if (countdown.LastOrDefault() != ioManager.startCountdown.countdown.text) countdown.Add(ioManager.startCountdown.countdown.text);
        }

        Assert.Equal(new[] { "", "3", "2", "1", "GO!" }, countdown);
        Assert.Equal(0.5f, ioManager.startCountdown.background.color.a);
        Bot[] bots = Object.FindObjectsOfType<Bot>();
        // Nine bots plus the player give the ten scoreboard rows checked below.
        Assert.Equal(9, bots.Length);
        Assert.All(bots, bot => Assert.True(bot.enabled && bot.transform.parent.name == "Bots"));
        Assert.Equal(9, bots.Select(bot => bot.tierManager.botName).Distinct().Count());
        Assert.Equal(10, Object.FindObjectsOfType<ScoreboardDisplay>().Length);
        Assert.Equal(1.33f, Play.One<CrownManager>().transform.position.y, 3);
        Assert.Equal("Start:Round", GA_Wrapper.SentEvents.Last());
        Host.Run(3.1f);
        Assert.False(ioManager.controlsDemo.activeSelf);
    }

    [Fact]
    public void TouchSteersThePlayerOnlyWhileTheRoundRuns()
    {
        IOManager ioManager = Play.Boot();
        Rigidbody fire = ioManager.touchControls.player;
        ioManager.StartIOGame();
        // Pressing at the right edge and mid-height steers straight along +x, which is why z must
        // stay at 0.
        Host.Press(new Vector2(Screen.width, Screen.height / 2));
        Host.Run(2);
        // Two seconds in, the countdown is still running, so touch has not moved the player yet.
        Assert.Equal(0, fire.position.x);

        Host.Run(3.5f);
        Assert.True(fire.position.x > 1);
        Assert.Equal(0, fire.position.z, 3);

        // Two readings one second apart must match, so steering stops once the round has ended.
        ioManager.EndIOGame();
        Host.Run(1);
        float x = fire.position.x;
        Host.Run(1);
        Assert.Equal(x, fire.position.x);
    }

    [Fact]
    public void TheClockCountsDownTwoMinutesWithWarningsThenEndsTheRound()
    {
        IOManager ioManager = Play.Boot();
        ioManager.StartIOGame();
        Text clock = Play.One<Timer>().GetComponent<Text>();
        Text banner = Play.One<Siren.Feedback.BannerMessage>().GetComponentInChildren<Text>();
        List<string> times = new List<string>(), banners = new List<string>();
        List<double> bannerTimes = new List<double>();
        float clockStart = 0;
        while (!ioManager.gameOverScreen.activeSelf && Time.time < 130)
        {
            Host.Step();
            // While times holds only the first empty text, the first non-empty clock text marks
            // clockStart, so banner times are measured from when the clock appears.
            if (times.Count == 1 && clock.text != "") clockStart = Time.time;
            if (times.LastOrDefault() != clock.text) times.Add(clock.text);
            if (banners.LastOrDefault() == banner.text) continue;
            banners.Add(banner.text);
            bannerTimes.Add(Time.time - clockStart);
        }

        Assert.True(ioManager.gameOverScreen.activeSelf);
        // The clock must show every second from 119 down to 0, for example 119 as 01:59 and 0 as
        // 00:00, followed by a final 0:00.
        Assert.Equal(Enumerable.Range(0, 120).Reverse().Select(s => $"{s / 60:D2}:{s % 60:D2}").Prepend("").Append("0:00"), times);
        Assert.Equal(new[] { "", "60 seconds left!", "5 seconds left!", "4", "3", "2", "1" }, banners);
        // Skip(1) drops the initial empty banner, and each later banner must appear within 0.1 s
        // of its second on the clock.
        Assert.All(bannerTimes.Skip(1).Zip(new[] { 60, 115, 116, 117, 118, 119 }), warning => Assert.Equal(warning.Second, warning.First, 0.1));
    }

    [Fact]
    public void GameOverListsEveryFireByPlaceAndRemovesTheBotsAndControls()
    {
        IOManager ioManager = Play.Round();
        List<ConsumableTierManager> fires = Object.FindObjectsOfType<ConsumableTierManager>().Where(fire => !fire.isPlayer).ToList();
        // With the player at index 3 and scores falling from 100 by one per entry, list order is
        // the expected ranking and the player places fourth.
        fires.Insert(3, Play.Player);
        for (int i = 0; i < fires.Count; i++) fires[i].totalAmountConsumed = 100 - i;

        ioManager.EndIOGame();
        Host.Run(0.1f);

        // Sorting by scoreRank makes rows[i] the row for place i+1.
        GameOverDisplay[] rows = Object.FindObjectsOfType<GameOverDisplay>().OrderBy(row => row.scoreRank).ToArray();
        Assert.Equal(10, rows.Length);
        string[] places = { "1<size=64>st</size>", "2<size=64>nd</size>", "3<size=64>rd</size>", "4<size=64>th</size>", "5<size=64>th</size>" };
        Color[] colors = ioManager.gameOverScreen.GetComponent<GameOverScreen>().rankColors;
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal(places[i], rows[i].rank.text);
            Assert.Equal($"{100 - i}pts {fires[i].botName}", rows[i].body.text);
            Assert.Equal(i < 3 ? 60 : 40, rows[i].rank.fontSize);
            if (i < 3) Assert.Equal(colors[i], rows[i].rank.color);
        }
        // The player's row keeps white rank text on an orange background.
        Assert.Equal(Color.white, rows[3].rank.color);
        Assert.Equal(new Color(1, 0.5f, 0), rows[3].GetComponent<Image>().color);
        Assert.True(rows[3].bot.isPlayer);
        Assert.Empty(Object.FindObjectsOfType<Bot>());
        Assert.Empty(Object.FindObjectsOfType<TouchControls>());
        Assert.Equal("Complete:Round", GA_Wrapper.SentEvents.Last());
    }

    [Fact]
    public void ContinueBuildsTheSceneAnewAndCountsTheGame()
    {
        IOManager ioManager = Play.Round();
        ioManager.EndIOGame();
        Host.Run(1);
        ioManager.ContinueButton();
        Host.Step();

        IOManager fresh = Play.One<IOManager>();
        Assert.NotSame(ioManager, fresh);
        Assert.False(fresh.gameOverScreen.activeSelf);
        Assert.Empty(Object.FindObjectsOfType<Bot>());
        Assert.Equal(2, PlayerPrefs.GetInt("games played"));
    }

    [Fact]
    public void TheBannerAdShowsAtTheTopUntilGameOver()
    {
        IOManager ioManager = Play.Round();
        Assert.True(HZBannerAd.IsShowing);
        Assert.Equal("top", HZBannerAd.Position);
        ioManager.EndIOGame();
        // No step runs after EndIOGame, so the banner must be hidden within that call.
        Assert.False(HZBannerAd.IsShowing);
    }
}
