using UnityEngine;

public class RandomStartPositioner : MonoBehaviour
{
    public Transform[] startPositions;

    internal Vector3 RandomStartPos()
    {
        return startPositions[Random.Range(0, startPositions.Length)].position;
    }
}
