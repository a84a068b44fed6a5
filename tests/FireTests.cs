/*
 * xUnit tests of the fire game's rules, run frame by frame on the stub engine. They cover which
 * objects and rivals a bot targets, how burning credits points, raises tiers and removes objects,
 * how a bigger fire knocks out and respawns a smaller one, the scoreboard ranking and the camera
 * follow. Play.Boot builds the scene, Play.Round starts a round with bots, and burnables are
 * looked up through Play.Burnable with a tier and a position. The Targets helper pins a bot in
 * place over frames so its target choice can be checked without it moving.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FireTests
{
    // Holds the bot in place until it picks the expected target, for ten seconds at the most.
    static bool Targets(Bot bot, Vector3 at, System.Func<Vector3> expected)
    {
        // The expected position is asked for again each frame, as the objects around the bot can
        // change while it waits.
        for (float end = Time.time + 10; Time.time < end; Host.Step())
        {
            bot.rb.position = at;
            if (bot.targetPosition == expected()) return true;
        }
        return false;
    }

    [Fact]
    public void BotsHeadForTheClosestObjectTheyCanBurnAndRetargetSlowerEarlyOn()
    {
        Play.Boot();
        PlayerPrefs.SetInt("games played", 4);
        Play.One<IOManager>().StartIOGame();
        Host.Run(5);
        Bot bot = Play.One<Bot>();
        // botAntiSkill is private, so it is read by reflection; with 4 games played it reads 3.
        FieldInfo antiSkill = typeof(Bot).GetField("botAntiSkill", BindingFlags.NonPublic | BindingFlags.Instance);
        Assert.Equal(3f, antiSkill.GetValue(bot));
        // One retarget loop per bot: picks come at least 0.1 × anti-skill apart.
        List<float> picks = new List<float>();
        Vector3 at = bot.rb.position;
        // Each frame the target is reset to the bot's own spot, so any differing target marks a
        // fresh pick.
        for (float end = Time.time + 20; Time.time < end; Host.Step())
        {
            if (bot.targetPosition != at) picks.Add(Time.time);
            bot.rb.position = bot.targetPosition = at;
        }
        // With anti-skill 3 the gap is 0.1 × 3 = 0.3 s; 0.29 leaves room for frame steps and float
        // error.
        Assert.All(picks.Zip(picks.Skip(1)), pick => Assert.True(pick.Second - pick.First > 0.29f));

        // Standing on a tier-2 object, the bot must still choose the tier-1 object Play.Burnable
        // gives for its position.
        Vector3 onTier2 = Play.Burnable(2, bot.rb.position).transform.position;
        Assert.True(Targets(bot, onTier2, () => Play.Burnable(1, bot.rb.position).transform.position));

        // With nothing left to burn a bot keeps a real position.
        foreach (BurnEffect burnable in Object.FindObjectsOfType<BurnEffect>()) Object.Destroy(burnable.gameObject);
        Host.Run(4);
        Assert.All(Object.FindObjectsOfType<Bot>(), other => Assert.False(float.IsNaN(other.rb.position.x)));

        // After another round the new bot's anti-skill reads 6 instead of 3.
        Play.Round();
        Assert.Equal(6f, antiSkill.GetValue(Play.One<Bot>()));
    }

    [Fact]
    public void BotsChaseOnlySmallerRivalsWithinTenUnits()
    {
        Play.Round();
        Host.Run(5);
        Bot bot = Play.One<Bot>();
        Transform player = Play.Player.transform;
        // At 8 units on x the player is inside the ten-unit reach, yet the bot first goes for a
        // tier-1 object.
        Vector3 at = player.position + new Vector3(8, 0, 0);
        Assert.True(Targets(bot, at, () => Play.Burnable(1, at).transform.position));

        // Once the bot is tier 2 the player becomes its target.
        bot.tierManager.currentTier = 2;
        Assert.True(Targets(bot, at, () => player.position));

        // The spot (11, 0, 3) from the player is about 11.4 units away, beyond ten, so the bot
        // turns to a tier-2 object instead.
        at = player.position + new Vector3(11, 0, 3);
        Assert.True(Targets(bot, at, () => Play.Burnable(2, at).transform.position));
    }

    [Fact]
    public void AFireSetsObjectsOfItsTierAlightCreditsThemAndRemovesThem()
    {
        Play.Round();
        ConsumableTierManager player = Play.Player;
        BurnEffect burnable = Play.Burnable(1, player.transform.position);
        Rigidbody body = burnable.GetComponent<Rigidbody>();
        player.transform.position = burnable.transform.position;
        // One frame of overlap is enough to light the object and credit one point.
        Host.Step();

        Assert.Equal(1, player.totalAmountConsumed);
        FlameManager flame = burnable.GetComponentInChildren<FlameManager>();
        Assert.Equal("Fire Effect Prefab V2(Clone)", flame.name);
        // The flame is a child cloned from the fire effect prefab, at half scale.
        Assert.Equal(Vector3.one * 0.5f, flame.transform.localScale);
        // Within 1.5 s the burning object shrinks to zero; three seconds later its Rigidbody is no
        // longer found.
        Host.Run(1.5f);
        Assert.Equal(Vector3.zero, burnable.transform.localScale);
        Host.Run(3);
        Assert.DoesNotContain(body, Object.FindObjectsOfType<Rigidbody>());

        Bot bot = Play.One<Bot>();
        burnable = Play.Burnable(1, bot.rb.position);
        bot.rb.position = burnable.transform.position;
        Host.Step();
        // A bot's flame colour is not white, and the object it lights takes the same colour.
        Color botColor = bot.GetComponentInChildren<RandomBotFlameColor>().GetComponent<ParticleSystem>().startColor;
        Assert.NotEqual(Color.white, botColor);
        Assert.Equal(botColor, burnable.GetComponentInChildren<FlameManager>().GetComponent<ParticleSystem>().startColor);
    }

    [Fact]
    public void AFireLeavesHigherTiersAloneAndTheCameraBurnsNothing()
    {
        Play.Boot();
        ConsumableTierManager player = Play.Player;
        BurnEffect burnable = Play.Burnable(2, player.transform.position);
        player.transform.position = burnable.transform.position;
        // A full second of overlap with a tier-2 object gives no point, no burning flag and no
        // flame.
        Host.Run(1);

        Assert.Equal(0, player.totalAmountConsumed);
        Assert.False(burnable.alreadyBurning);
        Assert.Null(burnable.GetComponentInChildren<FlameManager>());
    }

    [Fact]
    public void TheTenthPointGrowsThePlayerPullsTheCameraBackAndPlaysTheEffects()
    {
        Play.Boot();
        ConsumableTierManager player = Play.Player;
        CameraController cameraController = Play.One<CameraController>();
        // Nine points plus one from this tier-1 object make ten, which should give tier 2, scale
        // 1.2 and camera offset (3, 6, -3).
        player.totalAmountConsumed = 9;
        player.transform.position = Play.Burnable(1, player.transform.position).transform.position;
        Host.Run(0.1f);

        Assert.Equal(2, player.currentTier);
        Assert.Equal(1.2f, player.transform.localScale.x, 4);
        Assert.Equal(new Vector3(3, 6, -3), cameraController.offset);
        Assert.True(Play.One<Siren.Feedback.RingExpansion>().transform.localScale.x > 0);
        Assert.True(Play.One<Siren.Feedback.ColorPulse>().GetComponent<Image>().color.a > 0);
    }

    [Fact]
    public void TiersRiseAtTenPointsATier()
    {
        Play.Boot();
        ConsumableTierManager player = Play.Player;
        // The expected tiers match running totals of 3, 6, 9, 10, 13, 16, 19 and 20 if each object
        // scores its tier number, rising at 10 and 20.
        int[] tiers = new[] { 3, 3, 3, 1, 3, 3, 3, 1 }.Select(tier =>
        {
            player.ConsumedObjectOfTier("Tier" + tier, false);
            return player.currentTier;
        }).ToArray();
        Assert.Equal(new[] { 1, 1, 1, 2, 2, 2, 2, 3 }, tiers);
    }

    [Fact]
    public void ABiggerFireBurnsASmallerOneWhichComesBackFiveSecondsLater()
    {
        IOManager ioManager = Play.Round();
        ConsumableTierManager player = Play.Player;
        Vector3 burnedAt = player.transform.position;
        ConsumableTierManager bot = Play.One<Bot>().tierManager;
        int points = bot.totalAmountConsumed;
        // At equal tier, the bot sitting on the player changes nothing for a frame.
        bot.transform.position = burnedAt;
        Host.Step();
        Assert.True(player.gameObject.activeSelf);
        Assert.Equal(0, player.totalAmountConsumed);
        Assert.Equal(points, bot.totalAmountConsumed);

        // At tier 2 the bot burns the player within a frame: the player is switched off, the death
        // screen shows, the kill time is this frame's time and the bot gains a point.
        bot.currentTier = 2;
        Host.Step();
        Assert.False(player.gameObject.activeSelf);
        Assert.True(ioManager.deathScreen.activeSelf);
        Assert.Equal(Time.time, bot.GetComponent<KillManager>().timeOfLastKill);
        Assert.Equal(points + 1, bot.totalAmountConsumed);

        // Five seconds later the player is back, the death screen hidden, at a new spot within 50
        // of the old one on x and z and at the same height.
        Host.Run(5);
        Assert.True(player.gameObject.activeSelf);
        Assert.False(ioManager.deathScreen.activeSelf);
        Vector3 moved = player.transform.position - burnedAt;
        Assert.True(System.Math.Abs(moved.x) <= 50 && System.Math.Abs(moved.z) <= 50 && moved.y == 0);
    }

    [Fact]
    public void TheScoreboardListsTheTopThreeAndThePlayerAndTheCrownFollowsTheLeader()
    {
        IOManager ioManager = Play.Boot();
        ioManager.StartIOGame();
        Host.Run(4);
        Bot[] bots = Object.FindObjectsOfType<Bot>();
        ConsumableTierManager first = bots[0].tierManager, second = bots[1].tierManager, third = bots[2].tierManager;
        // Scores of 7, 5, 5 and 4 leave the fourth bot outside the top three.
        first.totalAmountConsumed = 7;
        second.totalAmountConsumed = third.totalAmountConsumed = 5;
        // The tied bots are named against their bot order; the expected rows keep Zz second, so
        // ties are not ranked by name.
        second.botName = "Zz";
        third.botName = "Ab";
        bots[3].tierManager.totalAmountConsumed = 4;
        Host.Step();

        // A row whose text is disabled reads as null.
        string Row(ConsumableTierManager fire) =>
            fire.scoreboardDisplay.GetComponentInChildren<Text>().enabled ? fire.scoreboardDisplay.GetComponentInChildren<Text>().text : null;
        Assert.Equal($"1 - 7 pts {first.botName}", Row(first));
        Assert.Equal("2 - 5 pts Zz", Row(second));
        Assert.Equal("3 - 5 pts Ab", Row(third));
        Assert.Null(Row(bots[3].tierManager));
        // The player's score of 0 places it anywhere from fifth to tenth, depending on what the
        // other bots scored.
        Assert.Matches("^([5-9]|10) - 0 pts You$", Row(Play.Player));
        Assert.Equal(new Vector3(-320, -576, 0), Play.Player.scoreboardDisplay.transform.localPosition);
        // The crown sits over the leader, matching it on x and z.
        Vector3 crown = Play.One<CrownManager>().transform.position;
        Assert.Equal(first.transform.position.x, crown.x);
        Assert.Equal(first.transform.position.z, crown.z);
    }

    [Fact]
    public void TheCameraFollowsThePlayerAtItsOffset()
    {
        Play.Boot();
        Transform fire = Play.Player.transform;
        // From (20, 0, -7) the expected camera spot (22.5, 5, -9.5) means a starting offset of
        // (2.5, 5, -2.5).
        fire.position = new Vector3(20, 0, -7);
        Host.Step();
        Assert.Equal(new Vector3(22.5f, 5, -9.5f), Play.One<CameraController>().transform.position);
    }
}
