using UnityEngine;

public class FlameManager : MonoBehaviour
{
    // Both are called right after Instantiate, so neither relies on Start.
    internal void SetToScale(Vector3 scale)
    {
        transform.localScale = scale;
    }

    internal void Stop()
    {
        ParticleSystem[] particleSystems = GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < particleSystems.Length; i++)
        {
            particleSystems[i].Stop();
        }
    }
}
