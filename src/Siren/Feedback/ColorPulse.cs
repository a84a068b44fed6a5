/*
 * Flashes a panel in a given colour by briefly raising its opacity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SirenTools;

namespace Siren.Feedback
{
    public class ColorPulse : MonoBehaviour
    {
        Image panel;
        float pulseSpeed = 7.5f, maxPulseOpacity = 0.2f;
        
        void Start()
        {
            panel = GetComponent<Image>();
        }

        internal void PulseWithColor(Color color)
        {
            panel.color = color;
            StopAllCoroutines();
            StartCoroutine(Pulse());
        }

        IEnumerator Pulse()
        {
            float opacity = 0f;
            float timeOffset = Time.time;

            while (opacity >= 0f)
            {
                // Opacity follows half a sine wave: it peaks at 0.2 about 0.21 seconds in and
                // turns negative after about 0.42 seconds, which ends the loop.
                opacity = Mathf.Sin((Time.time - timeOffset) * pulseSpeed) * maxPulseOpacity;
                OpacityHelper.SetImageToOpacity(panel, opacity);
                yield return new WaitForEndOfFrame();
            }
            // The last computed value is negative, so opacity is reset to exactly 0.
            OpacityHelper.SetImageToOpacity(panel, 0f);
        }
    }
}
