using UnityEngine;

namespace SirenTools
{
    public static class Effects
    {
        /// <summary>
        /// 0 at timeOffset, overshoots 1 a little, then settles at 1.
        /// </summary>
        public static float PopupPulseAtSpeedWithTimeOffset(float speed, float timeOffset)
        {
            float t = (Time.time - timeOffset) * speed;
            return 1 - Mathf.Cos(t) * Mathf.Exp(-t);
        }

        /// <summary>
        /// 1 at timeOffset, dips below 0 once t passes pi / 2, then settles at 0.
        /// </summary>
        public static float PopdownPulseAtSpeedWithTimeOffset(float speed, float timeOffset)
        {
            return 1 - PopupPulseAtSpeedWithTimeOffset(speed, timeOffset);
        }
    }
}
