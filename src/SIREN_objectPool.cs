using UnityEngine;
using System.Collections.Generic;

public class SIREN_objectPool : MonoBehaviour
{
    public GameObject[] prefabs;
    Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();

    /// <summary>
    /// A copy that has deactivated itself is reused; a new one is made only when none is free.
    /// </summary>
    internal GameObject PlaceObject(string prefabName, Vector3 position, Quaternion rotation)
    {
        if (!pool.ContainsKey(prefabName)) pool[prefabName] = new List<GameObject>();
        GameObject placed = pool[prefabName].Find(copy => !copy.activeSelf);
        if (placed == null)
        {
            placed = Instantiate(System.Array.Find(prefabs, prefab => prefab.name == prefabName), position, rotation);
            pool[prefabName].Add(placed);
        }
        placed.transform.position = position;
        placed.transform.rotation = rotation;
        placed.SetActive(true);
        return placed;
    }
}
