using GameAnalyticsSDK.Wrapper;


namespace GameAnalyticsSDK.Events
{
    /// <summary>
    /// This class can be used to send custom events with no string parameter.
    /// </summary>
    public static class GA_Design
    {
        /// <summary>
        /// eventName: The "event_id" to send. If the input string is empty, the field is left blank.
        /// </summary>
        /// <param name="eventName">Event name.</param>
        /// <param name="eventValue">Event value.</param>
        public static void NewEvent(string eventName, 
                                    float eventValue)
        {
            // The float becomes a float?, so a value of 0 is still sent as a value.
            CreateNewEvent(eventName, eventValue);
        }

        /// <summary>
        /// eventName: The "event_id" to send. If the input string is empty, the field is left blank.
        /// </summary>
        /// <param name="eventName">Event name.</param>
        public static void NewEvent(string eventName)
        {
            CreateNewEvent(eventName, null);
        }

        /// <summary>
        /// A null value picks the wrapper overload without a value, so NewEvent(name) sends no
        /// value rather than zero.
        /// </summary>
        private static void CreateNewEvent(string eventName, float? eventValue)
        {
            if (eventValue.HasValue) { GA_Wrapper.AddDesignEvent(eventName, eventValue.Value); } 
            else { GA_Wrapper.AddDesignEvent(eventName); }
        }
    }
}
