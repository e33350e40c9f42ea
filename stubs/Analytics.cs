// Stands in for the analytics service the game sends its events to. A plain stand-in: each event
// is logged and kept in SentEvents; nothing leaves the program.
using System.Collections.Generic;
using UnityEngine;

namespace Analytics
{
    public static class AnalyticsService
    {
        private static readonly List<(string Category, string Action)> _sentEvents = new List<(string Category, string Action)>();

        /// <summary>
        /// Test hook: every event logged so far, oldest first.
        /// </summary>
        public static IReadOnlyList<(string Category, string Action)> SentEvents
        {
            get { return _sentEvents.AsReadOnly(); }
        }

        public static void LogEvent(string category, string action)
        {
            _sentEvents.Add((category, action));
            Debug.Log("AnalyticsService.LogEvent - category : " + category + " || action : " + action);
        }
    }
}
