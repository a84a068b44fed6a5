// Stand-in for the GameAnalytics SDK's wrapper, not the SDK: it sends nothing over the network. Each
// event is built as the SDK's event classes describe, kept in SentEvents and logged.
using System.Collections.Generic;
using System.Linq;
using GameAnalyticsSDK.State;
using UnityEngine;

namespace GameAnalyticsSDK.State
{
    public enum GAProgressionStatus
    {
        Undefined,
        Start,
        Complete,
        Fail
    }

    public enum GAResourceFlowType
    {
        Undefined,
        Source,
        Sink
    }
}

namespace GameAnalyticsSDK.Wrapper
{
    public static class GA_Wrapper
    {
        public static readonly List<string> SentEvents = new List<string>();

        public static void AddDesignEvent(string eventId) => Send(eventId);

        public static void AddDesignEvent(string eventId, float value) => Send(eventId + " value " + value);

        public static void AddProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03) =>
            Send(Id(status, progression01, progression02, progression03));

        public static void AddProgressionEventWithScore(GAProgressionStatus status, string progression01, string progression02, string progression03, int score) =>
            Send(Id(status, progression01, progression02, progression03) + " score " + score);

        public static void AddResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId) =>
            Send(Id(flowType, currency, itemType, itemId) + " amount " + amount);

        // Parts joined by ':', the ones left null left out.
        static string Id(params object[] parts) => string.Join(":", parts.Where(part => part != null));

        static void Send(string gameEvent)
        {
            SentEvents.Add(gameEvent);
            Debug.Log("Analytics stand-in: " + gameEvent);
        }
    }
}
