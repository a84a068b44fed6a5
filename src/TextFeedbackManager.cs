/*
 * Takes a text feedback object from the pool, places it under this transform at unit scale and
 * starts its message.
 */
using UnityEngine;
using UnityEngine.UI;
using Siren.Feedback;

public class TextFeedbackManager : MonoBehaviour
{
    public SIREN_objectPool objectPool;

    internal void DisplayMessage(string message)
    {
        GameObject feedback = objectPool.PlaceObject("text feedback", Vector3.zero, Quaternion.identity);
        TextFeedback textFeedback = feedback.GetComponent<TextFeedback>();
        // Passing false applies the object's local placement under the new parent instead of
        // preserving its world transform.
        textFeedback.transform.SetParent(transform, false);
        textFeedback.transform.localScale = Vector3.one;
        textFeedback.DisplayMessage(message);
    }
}
