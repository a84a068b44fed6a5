using UnityEngine;

public class KillManager : MonoBehaviour
{
    internal float timeOfLastKill;
    public IOManager ioManager;

    void OnEnable()
    {
        // The player's death screen goes when its fire comes back.
        if (GetComponent<ConsumableTierManager>().isPlayer)
        {
            ioManager.HideDeathScreen();
        }
    }

    void OnTriggerStay(Collider collider)
    {
        // Only other fires count; objects and the camera's trigger are passed over.
        ConsumableTierManager rival = collider.GetComponent<ConsumableTierManager>();
        if (rival == null) return;

        ConsumableTierManager tierManager = GetComponent<ConsumableTierManager>();
        if (rival.currentTier < tierManager.currentTier)
        {
            timeOfLastKill = Time.time;
            tierManager.ConsumedObjectOfTier("Tier" + rival.currentTier, true);
        }
        else if (rival.currentTier > tierManager.currentTier)
        {
            GameObject.Find("Bots").GetComponent<BotManager>().StartTemporyDisable(gameObject);
            if (tierManager.isPlayer)
            {
                ioManager.ShowDeathScreen();
            }
        }
    }
}
