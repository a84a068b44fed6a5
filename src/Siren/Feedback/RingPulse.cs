/*
 * Plays a ring that grows and shrinks once at a target, optionally following it. Its height and
 * peak size come from the player's x scale. Its size follows half a sine wave until the wave turns
 * negative, and then the ring is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Siren.Feedback
{
    public class RingPulse : MonoBehaviour
    {
        Transform target;
        float ringYPosition = 1;
        bool followTarget;
        float sine, timeOffset;

        float effectSpeed = 5, effectSize;
        public Transform player;

        internal void PlayAtTarget(Transform _target, bool _followTarget)
        {
            target = _target;
            followTarget = _followTarget;
            // A new request restarts the effect instead of running it alongside the old one.
            StopAllCoroutines();
            StartCoroutine(PlayEffect());
        }

        IEnumerator PlayEffect()
        {
            Initialize();
            while (sine >= 0)
            {
                Pulse();
                Position();
                yield return new WaitForEndOfFrame();
            }
            transform.localScale = Vector3.zero;
        }

        void Initialize()
        {
            sine = 0;
            // Example: a player scale of 4 puts the ring at height 4 with a peak scale of 2, and
            // the pulse lasts about 0.63 seconds at speed 5.
            ringYPosition = player.localScale.x;
            effectSize = ringYPosition * 0.5f;
            timeOffset = Time.time;
            transform.position = new Vector3(target.position.x, ringYPosition, target.position.z);
        }

        void Pulse()
        {
            sine = Mathf.Sin((Time.time - timeOffset) * effectSpeed) * effectSize;
            transform.localScale = Vector3.one * sine;
        }

        void Position()
        {
            if (followTarget)
            {
                transform.position = new Vector3(target.position.x, ringYPosition, target.position.z);
            }
        }
    }
}
