/*
 * Animates a floating feedback message that rises from its local origin, fades out near the top
 * and then deactivates its own object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Siren.Feedback
{
    public class TextFeedback : MonoBehaviour
    {
        Vector3 target = new Vector3(0,512,0);
        float opacity;

        Text text;
        Outline outline;
        bool isFirstEnable = true;

        private void OnEnable()
        {
            // Components are cached on the first enable only, so DisplayMessage requires the
            // object to have been enabled once.
            if(isFirstEnable)
            {
                text = GetComponent<Text>();
                outline = GetComponent<Outline>();
                isFirstEnable = false;
            }
        }

        internal void DisplayMessage(string message)
        {
            text.text = message;

            StopAllCoroutines();
            StartCoroutine(FadeUp());
        }

        IEnumerator FadeUp()
        {
            Initialize();

            // Opacity only drops once the text passes three quarters of the target height, so
            // until then the loop keeps the text rising at full opacity.
            while (opacity > 0)
            {
                Rise();
                Fade();
                yield return new WaitForEndOfFrame();
            }
            gameObject.SetActive(false);
        }

        void Initialize()
        {
            transform.localPosition = new Vector3(0, 0, 0);
            opacity = 1;

            text.color = new Color(1f, 1f, 1f, opacity);
            outline.effectColor = new Color(0f, 0f, 0f, opacity);
        }

        void Rise()
        {
            // At 768 units per second the text reaches 512 in about two thirds of a second; fading
            // starts above 384, after about half a second.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, target, 768 * Time.deltaTime);
        }

        void Fade()
        {
            bool fadeShouldStart = transform.localPosition.y > target.y * 0.75f;
            if (fadeShouldStart)
            {
                // From full opacity, the fade takes about 0.3 seconds at this rate.
                opacity = Mathf.MoveTowards(opacity, 0, 3.33f * Time.deltaTime);

                text.color = new Color(1f, 1f, 1f, opacity);
                outline.effectColor = new Color(0f, 0f, 0f, opacity);
            }
        }
    }
}
