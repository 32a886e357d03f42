using UnityEngine;

/// <summary>
/// Sits on the first child of each arm, with a trigger collider, and keeps the ingredient under the
/// hand.
/// </summary>
public class Detector : MonoBehaviour
{
    private GameObject detectedIngredient;

    public bool DetectedIngredient { get { return detectedIngredient != null; } }

    // Set by the arms: while grabbing, the held ingredient stays the detected one.
    public bool IsGrabbing { get; set; }

    public GameObject GetDetectedIngredient()
    {
        return detectedIngredient;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (!IsGrabbing && other.gameObject.tag == "Ingredient")
        {
            detectedIngredient = other.gameObject;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (!IsGrabbing && other.gameObject == detectedIngredient)
        {
            detectedIngredient = null;
        }
    }
}
