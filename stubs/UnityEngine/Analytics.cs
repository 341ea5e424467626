// Stands in for Unity's analytics service: it writes each event it is sent to the output.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData = null) =>
            Console.WriteLine("Analytics " + customEventName + string.Concat((eventData ?? new Dictionary<string, object>()).Select(p => " | " + p.Key + p.Value)));
    }
}
