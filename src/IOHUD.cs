using UnityEngine;

public class IOHUD : MonoBehaviour
{
    public GameObject nameDisplayPrefab;

    /// <summary>
    /// Called once every bot exists: one name display for each fire.
    /// </summary>
    internal void Load()
    {
        ConsumableTierManager[] fires = FindObjectsOfType<ConsumableTierManager>();
        for (int i = 0; i < fires.Length; i++)
        {
            NameDisplay nameDisplay = Instantiate(nameDisplayPrefab).GetComponent<NameDisplay>();
            nameDisplay.transform.SetParent(transform, false);
            nameDisplay.tierManager = fires[i];
            nameDisplay.rb = fires[i].GetComponent<Rigidbody>();
            nameDisplay.isPlayer = fires[i].isPlayer;
        }
    }
}
