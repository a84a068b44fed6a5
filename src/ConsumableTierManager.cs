using UnityEngine;
using Siren.Feedback;

public class ConsumableTierManager : MonoBehaviour
{
    public string botName;
    public bool isPlayer;
    public int currentTier = 1;
    internal int totalAmountConsumed;
    internal ScoreboardDisplay scoreboardDisplay;

    // Feedback, set on the player's fire only.
    public TextFeedbackManager textFeedbackManager;
    public CameraController cameraController;
    public RingPulse ringPulse;
    public RingExpansion ringExpansion;
    public ColorPulse colorPulse;

    internal bool CanConsumeTier(string tag)
    {
        return TierOfTag(tag) <= currentTier;
    }

    internal void ConsumedObjectOfTier(string tag, bool wasOpponent)
    {
        int amount = TierOfTag(tag);
        totalAmountConsumed += amount;
        // Tier 1 moves up at 10 points in all, tier 2 at 20, tier 3 at 30.
        if (totalAmountConsumed >= currentTier * 10)
        {
            TierUp();
        }

        if (isPlayer)
        {
            textFeedbackManager.DisplayMessage("+" + amount);
            // The shake comes after any tier-up, since it restores the camera offset it found.
            if (wasOpponent)
            {
                cameraController.StartCameraShake();
                ringPulse.PlayAtTarget(transform, true);
            }
        }
    }

    void TierUp()
    {
        currentTier++;
        GetComponent<SizeManager>().SizeUp();
        if (isPlayer)
        {
            cameraController.SizeUpCameraView();
            ringExpansion.PlayAtTarget(transform, true);
            colorPulse.PulseWithColor(new Color(1, 0.5f, 0));
        }
    }

    int TierOfTag(string tag)
    {
        // The tag's last character holds the tier digit, as in Bot.IsTagConsumable.
        return tag[tag.Length - 1] - '0';
    }
}
