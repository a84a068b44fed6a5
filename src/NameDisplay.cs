/*
 * Removes its whole GameObject as soon as this component is enabled, so nothing under it survives
 * activation.
 */
using UnityEngine;
using UnityEngine.UI;
using GenericTools;

public class NameDisplay : MonoBehaviour
{
    public Text nameDisplay;
    public ConsumableTierManager tierManager;
    public Rigidbody rb;
    ConsumableTierManager playerTierManager;
    public bool isPlayer;

    private void OnEnable()
    {
        Destroy(gameObject);
    }
}
