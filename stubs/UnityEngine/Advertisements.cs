// Stand-in for the ad service: no ads are fetched or shown here; each ad and each banner call
// prints one line, so that a run shows which ad came at which moment.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public static class Advertisement
    {
        public static void Show(string placementId)
        {
            Console.WriteLine("ad: " + placementId);
        }

        public static class Banner
        {
            public static void Show(string placementId)
            {
                Console.WriteLine("banner shown: " + placementId);
            }

            public static void Hide()
            {
                Console.WriteLine("banner hidden");
            }
        }
    }
}
