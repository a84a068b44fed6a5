using GameAnalyticsSDK.State;
using GameAnalyticsSDK.Wrapper;

namespace GameAnalyticsSDK.Events
{
    /// <summary>
    /// This class can be used to send resource events.
    /// </summary>
    public static class GA_Resource
    {
        /// <summary>
        /// flowType: Whether the resource was ‘Sink’ (user lost) or ‘Source’ (user received).
        /// currency: Type of resource the event relates to. 
        /// All resource events are aggregated under this currency in the explorer under “Virtual currency distribution”
        /// amount: How much of the resource was either awarded or lost.
        /// itemType: Id of the event.
        /// All resource events are aggregated under this itemType in the explorer under “Item type distribution”
        /// itemId: Separated by ":" this augments the event id such as ‘Weapon:Sword:TwoHanded’
        /// </summary>
        /// <param name="flowType">Flow type.</param>
        /// <param name="currency">Currency.</param>
        /// <param name="amount">Amount.</param>
        /// <param name="itemType">Item type.</param>
        /// <param name="itemId">Item identifier.</param>
        public static void NewEvent(GAResourceFlowType flowType,
                                    string currency,
                                    float amount,
                                    string itemType,
                                    string itemId)
        {
            // All five arguments go straight to the wrapper with no checks. amount stays a float,
            // so fractional amounts are sent as given, and flowType alone marks the amount as
            // gained or lost.
            GA_Wrapper.AddResourceEvent(flowType, currency, amount, itemType, itemId);
        }
    }
}
