using GameAnalyticsSDK.State;
using GameAnalyticsSDK.Wrapper;

namespace GameAnalyticsSDK.Events
{
    /// <summary>
    /// This class can be used to send progression events.
    /// </summary>
    public static class GA_Progression
    {
        /// <summary>
        /// progressionStatus: The flow status for the user in relation to progression. 
        /// First attempt = ‘Start’, Attempt failed = ‘Fail’, Attempt successful = ‘Complete’.
        /// progression01: String prefix for event name to describe progression such as World_1
        /// </summary>
        /// <param name="progressionStatus">Progress.</param>
        /// <param name="progression01">Progression01.</param>
        public static void NewEvent(GAProgressionStatus progressionStatus,
                                    string progression01)
        {
            // Levels two and three are passed as null and there is no score, so the wrapper call
            // without a score is used.
            CreateEvent(progressionStatus, progression01, null, null, null);
        }

        /// <summary>
        /// progressionStatus: The flow status for the user in relation to progression. 
        /// First attempt = ‘Start’, Attempt failed = ‘Fail’, Attempt successful = ‘Complete’.
        /// progression01: String prefix for event name to describe progression such as World_1
        /// progression02: Separated by “:” this augments the event id such as World_1:Level_2
        /// </summary>
        /// <param name="progressionStatus">Progress</param>
        /// <param name="progression01">Progression01</param>
        /// <param name="progression02">Progression02</param>
        public static void NewEvent(GAProgressionStatus progressionStatus,
                                    string progression01,
                                    string progression02)
        {
            // progression03 is left null here, which gives a two-level event id with no score
            // attached.
            CreateEvent(progressionStatus, progression01, progression02, null, null);
        }

        /// <summary>
        /// progressionStatus: The flow status for the user in relation to progression. 
        /// First attempt = ‘Start’, Attempt failed = ‘Fail’, Attempt successful = ‘Complete’.
        /// progression01: String prefix for event name to describe progression such as World_1
        /// progression02: Separated by “:” this augments the event id such as World_1:Level_2
        /// progression03: Separated by “:” this augments the event id such as World_1:Level_2:Phase_3
        /// </summary>
        /// <param name="progressionStatus">Progress</param>
        /// <param name="progression01">Progression01</param>
        /// <param name="progression02">Progression02</param>
        /// <param name="progression03">Progression03</param>
        public static void NewEvent(GAProgressionStatus progressionStatus,
                                    string progression01,
                                    string progression02,
                                    string progression03)
        {
            // All three levels are sent, but the score is null, so the call still goes through the
            // wrapper method without a score.
            CreateEvent(progressionStatus, progression01, progression02, progression03, null);
        }

        /// <summary>
        /// progressionStatus: The flow status for the user in relation to progression. 
        /// First attempt = ‘Start’, Attempt failed = ‘Fail’, Attempt successful = ‘Complete’.
        /// progression01: String prefix for event name to describe progression such as World_1
        /// score: Numeric value associated with the event such as user score or time spent
        /// </summary>
        /// <param name="progressionStatus">Progress</param>
        /// <param name="progression01">Progression01</param>
        /// <param name="score">Score</param>
        public static void NewEvent(GAProgressionStatus progressionStatus,
                                    string progression01,
                                    int score)
        {
            // The int is wrapped in an int?, so even a score of 0 has a value and takes the score
            // path. The unused levels are still sent as null.
            CreateEvent(progressionStatus, progression01, null, null, score);
        }

        /// <summary>
        /// progressionStatus: The flow status for the user in relation to progression. 
        /// First attempt = ‘Start’, Attempt failed = ‘Fail’, Attempt successful = ‘Complete’.
        /// progression01: String prefix for event name to describe progression such as World_1
        /// progression02: Separated by “:” this augments the event id such as World_1:Level_2
        /// score: Numeric value associated with the event such as user score or time spent
        /// </summary>
        /// <param name="progressionStatus">Progress</param>
        /// <param name="progression01">Progression01</param>
        /// <param name="progression02">Progression02</param>
        /// <param name="score">Score</param>
        public static void NewEvent(GAProgressionStatus progressionStatus,
                                    string progression01,
                                    string progression02,
                                    int score)
        {
            // Only the third level is null here, and the score makes the wrapper call with a
            // score.
            CreateEvent(progressionStatus, progression01, progression02, null, score);
        }

        /// <summary>
        /// progressionStatus: The flow status for the user in relation to progression. 
        /// First attempt = ‘Start’, Attempt failed = ‘Fail’, Attempt successful = ‘Complete’.
        /// progression01: String prefix for event name to describe progression such as World_1
        /// progression02: Separated by “:” this augments the event id such as World_1:Level_2
        /// progression03: Separated by “:” this augments the event id such as World_1:Level_2:Phase_3
        /// score: Numeric value associated with the event such as user score or time spent
        /// </summary>
        /// <param name="progressionStatus">Progress</param>
        /// <param name="progression01">Progression01</param>
        /// <param name="progression02">Progression02</param>
        /// <param name="progression03">Progression03</param>
        /// <param name="score">Score</param>
        public static void NewEvent(GAProgressionStatus progressionStatus, 
                                    string progression01, 
                                    string progression02, 
                                    string progression03, 
                                    int score)
        {
            // Every field is supplied here, so this is the only overload that leaves nothing null.
            CreateEvent(progressionStatus, progression01, progression02, progression03, score);
        }

        /// <summary>
        /// Every overload funnels through here. Whether a score is present, not its value, decides
        /// which wrapper method runs, and levels the caller left out arrive as null.
        /// </summary>
        private static void CreateEvent(GAProgressionStatus progressionStatus,
                                    string progression01,
                                    string progression02,
                                    string progression03, 
                                    int? score)
        {
            // The null levels are passed on to the wrapper as they are. Both branches send the
            // same status and levels, and they differ only in the score.
            if (score.HasValue) { GA_Wrapper.AddProgressionEventWithScore(progressionStatus, progression01, progression02, progression03, score.Value); }
            else { GA_Wrapper.AddProgressionEvent(progressionStatus, progression01, progression02, progression03); }
        }
    }
}
