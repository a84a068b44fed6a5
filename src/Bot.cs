/*
 * Steers one computer-controlled player: a repeating coroutine picks a target point and
 * FixedUpdate moves the rigidbody toward it at a fixed speed, dragging the flame transform along
 * in x and z. For the first half second after enabling, the target is a random point. After that,
 * each retarget scans the scene and either chases the nearest lower-tier opponent within 10 units,
 * once more than 10 seconds have passed since the last kill, or heads for the closest unburnt
 * object whose tag tier it may consume. The pause between retargets grows with botAntiSkill, which
 * is larger for players with few recorded games.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Profiling;
using GenericTools;
using System;
using System.Linq;
using UnityEngine.SceneManagement;

public class Bot : MonoBehaviour
{
    internal Rigidbody rb;
    internal ConsumableTierManager tierManager;
    KillManager killManager;
    public Transform flameManager;

    float startTime;

    internal Vector3 targetPosition;
    ConsumableTierManager[] opponents;
    float botMoveSpeed = 5f;

    bool firstEnable = true;

    /// <summary>
    /// Scales the pause between retargets, so a higher value gives slower reactions.
    /// </summary>
    float botAntiSkill = 3;

    void OnEnable()
    {
        // GetInt yields 0 for an unset key, so 0 recorded games gives 3 + 4 = 7 and 3 games gives
        // 4; above 3 games the field keeps its default of 3.
        if(PlayerPrefs.GetInt("games played") <= 3)
        {
            botAntiSkill = 3 + (4 - PlayerPrefs.GetInt("games played"));
        }

        // The first enable switches the component off again so FixedUpdate cannot move the bot
        // before the round starts; IOManager re-enables every Bot when the countdown completes,
        // and the setup below still runs on this first pass.
        if (firstEnable)
        {
            enabled = false;
        }

        firstEnable = false;

        rb = GetComponentInChildren<Rigidbody>();
        tierManager = GetComponentInChildren<ConsumableTierManager>();
        killManager = GetComponentInChildren<KillManager>();
        flameManager = GetComponentInChildren<FlameManager>().transform;

        // A bot still carrying the placeholder name draws a unique one from the BotManager on the
        // object named Bots.
        if (tierManager.botName == "null")
            tierManager.botName = GameObject.Find("Bots").GetComponent<BotManager>().RandomBotName();

        startTime = Time.time;
        // The loop from an earlier enable keeps running while disabled; only one may retarget.
        StopAllCoroutines();
        StartCoroutine(UpdateTarget());
    }

    IEnumerator UpdateTarget()
    {
        // The first pass runs inside OnEnable itself, so it always lands here and the bot wanders
        // toward a random point in a 200-unit square before it starts scanning.
        if (Time.time - startTime < 0.5f)
        {
            targetPosition = new Vector3(UnityEngine.Random.Range(-100, 100), 0, UnityEngine.Random.Range(-100, 100));
            yield return new WaitForSeconds(UnityEngine.Random.Range(1.5f, 7.5f));
        }
        else
        {
            TargetPosition();
        }

        // Example: with botAntiSkill 7 the pause is 0.7 to 7 seconds; with 3 it is 0.3 to 3
        // seconds.
        yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f * botAntiSkill, 1f * botAntiSkill));
        // Each pass starts a fresh coroutine and then finishes, so one pass chains to the next.
        StartCoroutine(UpdateTarget());
    }

    private void FixedUpdate()
    {
        // Moves at most botMoveSpeed units per second and stops exactly on the target instead of
        // overshooting.
        rb.MovePosition(Vector3.MoveTowards(rb.position, targetPosition, botMoveSpeed * Time.deltaTime));
        // The flame follows the body horizontally but keeps its own height.
        flameManager.position = new Vector3(rb.position.x, flameManager.position.y, rb.position.z);
    }

    void TargetPosition()
    {
        opponents = FindObjectsOfType<ConsumableTierManager>();
        // Hunting needs both more than 10 seconds since the last kill and a consumable opponent
        // nearby; otherwise the bot goes back to burning objects.
        if((Time.time - killManager.timeOfLastKill) > 10 && IsNearConsumableOpponent())
        {
            // NearestOpponent seeds its search with its first candidate, so it is only reached
            // after IsNearConsumableOpponent has found at least one in the same opponents array.
            targetPosition = NearestOpponent().transform.position;
        }
        else
        {
            targetPosition = ClosestConsumable();
        }
    }

    bool IsNearConsumableOpponent()
    {
        List<Vector3> opponentPositions = new List<Vector3>();
        for (int i = 0; i < opponents.Length; i++)
        {
            if(IsOpponentConsumable(opponents[i]))
            {
                opponentPositions.Add(opponents[i].transform.position);
            }
        }
        // With no candidates, ClosestPosition returns positive infinity, the distance is infinite
        // and the check is false.
        Vector3 closestOpponentPosition = Find.ClosestPosition(rb.position, opponentPositions.ToArray());
        return Vector3.Distance(rb.position, closestOpponentPosition) < 10;
    }

    GameObject NearestOpponent()
    {
        List<GameObject> opponentGOs = new List<GameObject>();
        for (int i = 0; i < opponents.Length; i++)
        {
            if (IsOpponentConsumable(opponents[i]))
            {
                opponentGOs.Add(opponents[i].gameObject);
            }
        }
        return Find.ClosestGameObject(gameObject, opponentGOs.ToArray());
    }


    bool IsOpponentConsumable(ConsumableTierManager opponent)
    {
        // Only a strictly lower tier counts, so the bot never targets itself; the parent check
        // keeps the player and objects parented under Bots.
        return (opponent.currentTier < tierManager.currentTier) &&
            (opponent.transform.parent.tag == "Player" || opponent.transform.parent.name == "Bots");
    }

    Vector3 ClosestConsumable()
    {
        List<Vector3> consumables = PositionsOfConsumables();
        Vector3 closestPositionSoFar = Vector3.positiveInfinity;
        for (int i = 0; i < consumables.Count; i++)
        {
            // The seed is positive infinity, so the first consumable always wins the comparison.
            float distance = Vector3.Distance(rb.position, closestPositionSoFar);
            float newDistance = Vector3.Distance(rb.position, consumables[i]);
            if (newDistance < distance) {
                closestPositionSoFar = consumables[i];
            }
        }
        // With nothing left to burn the bot keeps its current target.
        return consumables.Count > 0 ? closestPositionSoFar : targetPosition;
    }

    List<Vector3> PositionsOfConsumables()
    {
        List<Vector3> positions = new List<Vector3>();
        BurnEffect[] consumables = FindObjectsOfType<BurnEffect>();
        for (int i = 0; i < consumables.Length; i++)
        {
            // Objects already alight are skipped so bots do not chase something that is being
            // consumed.
            if(IsTagConsumable(consumables[i].tag) && !consumables[i].alreadyBurning)
            {
                positions.Add(consumables[i].transform.position);
            }
        }
        return positions;
    }

    bool IsTagConsumable(string tagToTest)
    {
        // Reads the tag's final character as a digit; for example, a tag ending in 2 gives 2 and
        // is consumable at tier 2 or higher.
        int lastCharacterOfTagAsNumber = tagToTest[tagToTest.Length - 1] - '0';
        return lastCharacterOfTagAsNumber <= tierManager.currentTier;
    }
}
