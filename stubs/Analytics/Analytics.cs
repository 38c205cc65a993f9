// Stand-in for Unity Analytics (UnityEngine.Analytics.Analytics, AnalyticsEvent): each event is printed, nothing is sent.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }

    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Debug.Log("Analytics: " + customEventName + " {" + (eventData == null ? "" : string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value))) + "}");
            return AnalyticsResult.Ok;
        }
    }

    public static class AnalyticsEvent
    {
        /// <summary>
        /// The id goes into the event name here, whereas Unity sends tutorial_start with the id as
        /// a tutorial_id parameter.
        /// </summary>
        public static AnalyticsResult TutorialStart(string tutorialId = null, IDictionary<string, object> eventData = null)
        {
            return Analytics.CustomEvent("tutorial_start " + tutorialId, eventData);
        }

        public static AnalyticsResult TutorialStep(int stepIndex, string tutorialId = null, IDictionary<string, object> eventData = null)
        {
            return Analytics.CustomEvent("tutorial_step " + tutorialId + " " + stepIndex, eventData);
        }
    }
}
