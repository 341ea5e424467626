// Stands in for Unity's ad service: no ad network; it writes each ad it is asked to show to the output.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized { get; internal set; }

        /// <summary>
        /// Initialized at once here, unlike Unity, where initialization completes asynchronously.
        /// </summary>
        public static void Initialize(string gameId)
        {
            isInitialized = true;
            Console.WriteLine("Ads initialized for game " + gameId);
        }

        // Ready once initialized.
        public static bool IsReady() => isInitialized;

        public static void Show(string placementId) => Console.WriteLine("Ad shown: " + placementId);
    }
}
