using UnityEngine;

public class Ingredient : MonoBehaviour
{
    private bool isPickable = true;

    /// <summary>
    /// Each ingredient overrides this with its own name.
    /// </summary>
    public virtual string Name { get; set; }

    public bool IsPickable { get { return isPickable; } }

    /// <summary>
    /// Called when the player's sandwich takes this ingredient, so it can't be picked up again.
    /// </summary>
    public void IsNowSandwich()
    {
        isPickable = false;
    }
}
