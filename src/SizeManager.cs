using UnityEngine;

public class SizeManager : MonoBehaviour
{
    public float sizeUpScaleMultiple;

    internal void SizeUp()
    {
        transform.localScale *= sizeUpScaleMultiple;
    }
}
