/*
 * Shows a coloured text banner that pops in and out; a new message restarts the animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Siren.Feedback;
using SirenTools;

namespace Siren.Feedback
{
    public class BannerMessage : MonoBehaviour
    {
        Text text;

        private void Start()
        {
            // The Text is found only here, so DisplayMessage needs Start to have run first.
            text = GetComponentInChildren<Text>();
        }

        internal void DisplayMessage(string message, Color color)
        {
            text.color = color;
            text.text = message;
            // Stopping the running animation first keeps two popups from fighting over the scale.
            StopAllCoroutines();
            StartCoroutine(Popup());
        }

        private IEnumerator Popup()
        {
            // Pass 0 pops the banner up for one second; pass 1 pops it down for one second.
            for (int i = 0; i < 2; i++)
            {
                float timeOffset = Time.time;
                while (Time.time - timeOffset < 1)
                {
                    float popupScale = 0;
                    if (i == 0)
                    {
                        popupScale = Effects.PopupPulseAtSpeedWithTimeOffset(5f, timeOffset);
                    }
                    else
                    {
                        popupScale = Effects.PopdownPulseAtSpeedWithTimeOffset(5f, timeOffset);
                    }
                    transform.localScale = Vector3.one * popupScale;
                    yield return new WaitForEndOfFrame();
                }
            }
            // Ends at zero scale so the banner is hidden wherever the pulse stopped.
            transform.localScale = Vector3.zero;
        }
    }
}
