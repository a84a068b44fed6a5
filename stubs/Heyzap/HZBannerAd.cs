// Stand-in for the Heyzap ad SDK, not the SDK: it fetches and shows no ad. It keeps whether a banner
// is shown and where, and logs each call.
using UnityEngine;

namespace Heyzap
{
    public class HZBannerShowOptions
    {
        public string Position;
    }

    public static class HZBannerAd
    {
        public static bool IsShowing { get; private set; }
        public static string Position { get; private set; }

        public static void ShowWithOptions(HZBannerShowOptions options)
        {
            IsShowing = true;
            Position = options.Position;
            Debug.Log("Ad stand-in: banner shown at the " + Position);
        }

        public static void Hide()
        {
            IsShowing = false;
            Debug.Log("Ad stand-in: banner hidden");
        }
    }
}
