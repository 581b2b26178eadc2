// Stand-in for Unity's UnityEngine.Analytics (Unity Analytics service): switches are kept; nothing is sent anywhere.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok = 0,
        NotInitialized = 1,
        AnalyticsDisabled = 2,
        TooManyItems = 3,
        SizeLimitReached = 4,
        TooManyRequests = 5,
        InvalidData = 6,
        UnsupportedPlatform = 7
    }

    public static class Analytics
    {
        public static bool enabled { get; set; } = true;

        public static bool deviceStatsEnabled { get; set; } = true;

        /// <summary>There is no service to start.</summary>
        public static void ResumeInitialization()
        {
        }

        /// <summary>Drops the event: there is no service to send it to.</summary>
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            if (!enabled)
            {
                return AnalyticsResult.AnalyticsDisabled;
            }
            if (string.IsNullOrEmpty(customEventName))
            {
                return AnalyticsResult.InvalidData;
            }
            return AnalyticsResult.Ok;
        }
    }

    public static class PerformanceReporting
    {
        public static bool enabled { get; set; } = true;
    }
}
