/*
 * Plays an expanding, fading ring effect at a target's X and Z position at a fixed height.
 * PlayAtTarget restarts a coroutine that first resets scale and opacity, then each frame grows the
 * ring, fades it and optionally follows the target until opacity reaches zero.
 */
using SirenTools;
using System.Collections;
using UnityEngine;

namespace Siren.Feedback {
	public class RingExpansion : MonoBehaviour {

		private Transform target;

		private float ringYPosition = 1f;

		private bool followTarget;

		private Vector3 targetScale;

		private float effectSpeed = 1f;

		private float opacity;

		private SpriteRenderer sprite;


		private void Start() {
			sprite = GetComponent<SpriteRenderer>();
		}

		internal void PlayAtTarget(Transform _target, bool _followTarget) {
			target = _target;
			followTarget = _followTarget;
			targetScale = Vector3.one * 0.5f;

			// Stopping first makes a repeat call restart the effect instead of running two loops
			// on the same transform.
			StopAllCoroutines();
			StartCoroutine(PlayEffect());
		}

		private IEnumerator PlayEffect() {
			Initialize();
			while (opacity > 0f) {
				Expand();
				Fade();
				Position();
				yield return new WaitForEndOfFrame();
			}
		}

		private void Initialize() {
			transform.position = new Vector3(target.position.x, ringYPosition, target.position.z);
			transform.localScale = Vector3.zero;
			opacity = 1f;
			OpacityHelper.SetSpriteRendererToOpacity(sprite, opacity);
		}

		private void Expand() {
			transform.localScale = Vector3.MoveTowards(transform.localScale, targetScale, effectSpeed * Time.deltaTime);
		}

		private void Fade() {
			// With targetScale 0.5 and speed 1, scale reaches 0.25 after 0.25 s, and opacity then
			// drops 2 per second, reaching zero about 0.5 s later.
			bool canFadeOut = transform.localScale.x > targetScale.x * 0.5f;
			if (canFadeOut) {
				opacity = Mathf.MoveTowards(opacity, 0f, effectSpeed * 2f * Time.deltaTime);
				OpacityHelper.SetSpriteRendererToOpacity(sprite, opacity);
			}
		}

		private void Position() {
			if (followTarget) {
				transform.position = new Vector3(target.position.x, ringYPosition, target.position.z);
			}
		}
	}
}
