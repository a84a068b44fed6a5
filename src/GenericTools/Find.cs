/*
 * Static nearest-neighbour helpers that Bot uses to pick targets; both scan linearly and keep the
 * first of several equally close candidates.
 */
using UnityEngine;

namespace GenericTools
{
    public class Find : MonoBehaviour
    {
        internal static Vector3 ClosestPosition(Vector3 positionFrom, Vector3[] positionsTo)
        {
            // Seeded with positive infinity, so any finite position replaces it, and an empty
            // array returns positive infinity.
            Vector3 closestPositionSoFar = Vector3.positiveInfinity;
            for (int i = 0; i < positionsTo.Length; i++)
            {
                float distance = Vector3.Distance(positionFrom, closestPositionSoFar);
                float newDistance = Vector3.Distance(positionFrom, positionsTo[i]);
                if (newDistance < distance)
                {
                    closestPositionSoFar = positionsTo[i];
                }
            }
            return closestPositionSoFar;
        }

        internal static GameObject ClosestGameObject(GameObject goFrom, GameObject[] gosTo)
        {
            // Seeding with element 0 requires the array to hold at least one element.
            GameObject closestGameObjectSoFar = gosTo[0];
            for (int i = 0; i < gosTo.Length; i++)
            {
                float distance = Vector3.Distance(goFrom.transform.position, closestGameObjectSoFar.transform.position);
                float newDistance = Vector3.Distance(goFrom.transform.position, gosTo[i].transform.position);
                if (newDistance < distance)
                {
                    closestGameObjectSoFar = gosTo[i];
                }

            }
            return closestGameObjectSoFar;
        }
    }
}
