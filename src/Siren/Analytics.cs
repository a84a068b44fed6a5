using GameAnalyticsSDK.Events;
using GameAnalyticsSDK.State;

namespace Siren
{
    public static class Analytics
    {
        internal static void PlayerStartedARound()
        {
            GA_Progression.NewEvent(GAProgressionStatus.Start, "Round");
        }

        internal static void PlayerCompletedARound()
        {
            GA_Progression.NewEvent(GAProgressionStatus.Complete, "Round");
        }
    }
}
