// The start: loads "Main" on the engine stand-in and plays one round as a player would, printing the
// log and the texts the player sees. Exits 0 once the round has played through and Continue has
// loaded the scene again.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

MainScene.Boot(1);
HashSet<(Text, string)> shown = new HashSet<(Text, string)>();
PrintNewTexts();
int playerTier = 1;
bool playerBurned = false;
Host.Run(1);

IOManager ioManager = UnityEngine.Object.FindObjectsOfType<IOManager>()[0];
Console.WriteLine($"[{Time.time:F2}s] > Start pressed");
ioManager.StartIOGame();
float nextSnapshot = 20;
while (!ioManager.gameOverScreen.activeSelf && Time.time < 200)
{
    Steer();
    Host.Step();
    PrintNewTexts();
    PrintPlayerChanges();
    if (Time.time < nextSnapshot) continue;
    nextSnapshot += 20;
    Console.WriteLine($"[{Time.time:F2}s] clock and scoreboard:");
    foreach (Text text in VisibleTexts().Where(ClockOrScoreboard)) Console.WriteLine("    " + Plain(text.text));
}
Host.Release();
Host.Run(1);
if (!ioManager.gameOverScreen.activeSelf) return 1;

Console.WriteLine($"[{Time.time:F2}s] > Continue pressed");
ioManager.ContinueButton();
Host.Run(1);
PrintNewTexts();
Console.WriteLine($"[{Time.time:F2}s] scene {UnityEngine.SceneManagement.SceneManager.GetActiveScene().name} loaded again, games played: {PlayerPrefs.GetInt("games played")}");
return 0;

// Holds the screen toward the nearest object the player's fire can burn.
void Steer()
{
    ConsumableTierManager player = Player();
    BurnEffect target = player == null ? null : UnityEngine.Object.FindObjectsOfType<BurnEffect>()
        .Where(burnable => player.CanConsumeTier(burnable.tag))
        .OrderBy(burnable => Vector3.Distance(burnable.transform.position, player.transform.position)).FirstOrDefault();
    if (target == null)
    {
        Host.Release();
        return;
    }
    Vector3 toTarget = target.transform.position - player.transform.position;
    Host.Press(new Vector2(Screen.width / 2 + toTarget.x, Screen.height / 2 + toTarget.z));
}

// Texts that are on, not empty, not faded out and not scaled away, top of the screen first.
IEnumerable<Text> VisibleTexts() => UnityEngine.Object.FindObjectsOfType<Text>().Where(text =>
{
    bool visible = text.enabled && text.text != "" && text.color.a > 0;
    for (Transform t = text.transform; t != null; t = t.parent) visible &= t.localScale.x > 0.01f;
    return visible;
}).OrderByDescending(text => text.transform.position.y);

// The clock and the scoreboard rows change all the time: they are shown in the snapshots.
bool ClockOrScoreboard(Text text) => text.GetComponent<Timer>() != null || text.transform.parent?.GetComponent<ScoreboardDisplay>() != null;

// Texts that have come into view since the last frame.
void PrintNewTexts()
{
    List<(Text text, string shownText)> visible = VisibleTexts().Where(text => !ClockOrScoreboard(text)).Select(text => (text, text.text)).ToList();
    foreach (var (text, shownText) in visible.Where(v => !shown.Contains(v)))
        Console.WriteLine($"[{Time.time:F2}s] {text.name}: {Plain(shownText)}");
    shown = visible.ToHashSet();
}

// The player's fire growing, and the death screen coming and going.
void PrintPlayerChanges()
{
    ConsumableTierManager player = Player();
    if (player != null && player.currentTier != playerTier)
    {
        playerTier = player.currentTier;
        Console.WriteLine($"[{Time.time:F2}s] the player's fire grows to tier {playerTier}, scale {player.transform.localScale.x:F2}");
    }
    if (ioManager.deathScreen.activeSelf == playerBurned) return;
    playerBurned = !playerBurned;
    Console.WriteLine($"[{Time.time:F2}s] death screen {(playerBurned ? "shown: the player's fire was burned" : "gone: the fire is back")}");
}

// The player's fire, while it is active.
ConsumableTierManager Player() => UnityEngine.Object.FindObjectsOfType<ConsumableTierManager>().FirstOrDefault(fire => fire.isPlayer);

string Plain(string richText) => Regex.Replace(richText, "<.*?>", "");
