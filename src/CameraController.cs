/*
 * Keeps the camera at an offset from a target after each frame's movement, multiplies that offset
 * when the player sizes up, and shakes it by adding random per-axis jitter for five frames before
 * restoring it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public Transform target;
    public Vector3 offset = new Vector3(2.5f, 5f, -2.5f);
    public SizeManager playerSizeManager;
    public ConsumableTierManager playerTierManager;
    public float cameraSpecificSizeUpMultiple;
    private Vector3 previousRandomOffset;

    internal void SizeUpCameraView()
    {
        // Scaling compounds across calls: multiples of 2 and 1.5 turn (2.5, 5, -2.5) into (7.5,
        // 15, -7.5).
        offset *= playerSizeManager.sizeUpScaleMultiple * cameraSpecificSizeUpMultiple;
    }

    private void LateUpdate()
    {
        transform.position = target.position + offset;
    }

    internal void StartCameraShake()
    {
        StartCoroutine(ShakeCamera());
    }

    IEnumerator ShakeCamera()
    {
        Vector3 startOffset = offset;

        for (int i = 0; i < 5; i++)
        {
            Vector3 randomOffset = RandomOffset();

            offset = new Vector3(startOffset.x + randomOffset.x, startOffset.y + randomOffset.y, startOffset.z + randomOffset.z);
            yield return new WaitForEndOfFrame();
        }

        offset = startOffset;
    }

    Vector3 RandomOffset()
    {
        Vector3 randomOffset = previousRandomOffset;
        // Redraws until the jitter differs from the last one drawn, so consecutive shake frames
        // never repeat a jitter.
        while (randomOffset == previousRandomOffset)
        {
            randomOffset = new Vector3(RandomSign(), RandomSign(), RandomSign());
        }

        previousRandomOffset = randomOffset;
        return previousRandomOffset;
    }

    float RandomSign()
    {
        // Each axis gets plus or minus the current tier times 0.05, for example ±0.1 at tier 2.
        return Mathf.Sign(Random.value - .5f) * playerTierManager.currentTier * 0.05f;
    }
}
