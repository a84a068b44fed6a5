/*
 * Spawns the round's bots and hands out their names. LoadBots starts a coroutine that instantiates
 * botCount bots one by one around random start points, parents them under this object and spaces
 * the spawns with random pauses. It loads the scoreboard and HUD only after every bot exists.
 * Names come from a working copy of the fixed list, refilled on each load, and each draw removes
 * its pick so no two bots share a name. A separate coroutine takes an object out of play for five
 * seconds and brings it back at a nearby spot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class BotManager : MonoBehaviour
{
    public GameObject botPrefab;
    public int botCount;

    internal GameObject[] bots;
    public RandomStartPositioner randomStartPositioner;
    public float spawnRadius;
    public Scoreboard scoreboard;
    public IOHUD ioHUD;

    /// <summary>
    /// Source list of display names; RandomBotName draws from the botNameList copy, not from this
    /// array directly.
    /// </summary>
    string[] botNames = { "V.L.A.D.", "UrMom", "pepe", "Big Joe", "lOrD FArQuAaD", "DOGE", "_xXx_", "st0rmi", "2pac", "bobsponge", "#420", "fAkENeWS", "kenway", "QuinoaSalad", "Falafel", "7ate9", "225", "KimJongUn", "Supreme", "Dear Kim", "DPRK", "Nat", "KitKat", "Abs", "Abby", "Sean", "Jackie", "Jamie", "Wonk", "Shrek", "Donkey", "JohnCo", "VUCA", "Zac", "Vicky", "Ash", "REKT", "fork", "P00p", "Wubzie", "Jonno", "Debra", "Julie", "Beth", "Kathy", "Kimbles", "P.I.M.P.", "hol", "Holly", "Bex", "Tenex", "player2", "playa", "Alfred", "Alf", "Bob T.", "Jess", "Angel", "Angie", "barb", "Bruce", "secret", "MR BIZ", "MRS BUNS", "Butt", "DUI", "Dump", "Jesus C.", "Allah", "winkwink", "omglol", "Bidniz", "Cracklez", "RITZ", "Smelly", "stealyogirl", "Uranus", "Venus", "JeffTheKiller", "Lil Al", "Emily", "JIT", "Fly", "Killa", "Zflamez", "BURN", "burnbaby", "RedHot", "Tin", "Manly", "Dobbie", "Dumblebee", "Barney", "Frail Oak", "Lizard", "Stalin", "Kangaroo", "Julius", "April", "FART", "Mrs Mars", "420maaan", "NotAHippie", "segway salad", "Fillet", "Bambi", "Benz", "Melinda", "Bianca", "Brian", "BillB", "Hill Billy", "Banty", "Chook", "Rory", "Daymond", "Kevin", "Arnold", "Cow", "Sandra", "Josh", "Scott", "Julez", "Iliad", "Steph", "Mad Hatter", "Mafia Boss", "Bridal Gown", "Princess", "MLady", "Gum", "T Rex", "Ginseng", "Taurine", "Guarana", "Gluten Free", "Donut", "Baller", "All Day", "Anna", "Salsa", "Taco Lord", "Sausage Slayer", "Strategery", "Dumpet", "Dumpling King", "Chop Sticks", "Extra Duck", "Vegetable", "Baron", "KFC Voucher", "Beverage", "Coffee", "Caffiene", "Wellington", "Suzy", "Malcolm", "Lactose", "Shower Lover", "Meal Time", "Dinnerbone", "Frodo", "Dell"};
    List<string> botNameList = new List<string>();

    internal void LoadBots()
    {
        StartCoroutine(LoadBotsWithRandomDelay());
    }

    IEnumerator LoadBotsWithRandomDelay()
    {
        float startTime = Time.time;
        // A fresh array on each load, one slot per bot.
        bots = new GameObject[botCount];

        botNameList = botNames.ToList();

        for (int i = 0; i < botCount; i++)
        {
            // A random offset within a square of half-width spawnRadius on the ground plane, added
            // to the positioner's start point.
            Vector3 botPosition = new Vector3(Random.Range(-spawnRadius, spawnRadius), 0, Random.Range(-spawnRadius, spawnRadius));
            Vector3 newStartPos = randomStartPositioner.RandomStartPos() + botPosition;
            GameObject newBot = Instantiate(botPrefab, newStartPos, Quaternion.identity);
            // Bot looks this object up by the name Bots and BurnEffect checks for that root name,
            // so bots must sit under it.
            newBot.transform.parent = transform;
            bots[i] = newBot;
            // The upper bound shrinks as loading goes on; for example, 1 second in, the pause is
            // 0.01 to 2 seconds.
            yield return new WaitForSeconds(Random.Range(0.01f, 3f - (Time.time - startTime)));
        }
        scoreboard.Load();
        ioHUD.Load();
    }

    internal string RandomBotName()
    {
        // Integer Range excludes its maximum, so every remaining index can be drawn.
        int randIndex = Random.Range(0, botNameList.Count);
        string newName = botNameList[randIndex];
        botNameList.RemoveAt(randIndex);

        return newName;
    }

    internal void StartTemporyDisable(GameObject go)
    {
        StartCoroutine(TemporarilyDisable(go));
    }

    IEnumerator TemporarilyDisable(GameObject go)
    {
        go.SetActive(false);
        yield return new WaitForSeconds(5f);
        // After five seconds the object reappears shifted by -50 to 49 units in x and z, with its
        // height unchanged.
        go.transform.position = new Vector3(go.transform.position.x + Random.Range(-50, 50), go.transform.position.y, go.transform.position.z + Random.Range(-50, 50));
        go.SetActive(true);
    }
}
