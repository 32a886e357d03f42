using UnityEngine;

public class Bread : Ingredient
{
    /// <summary>
    /// This name is stored in Sandwich's name list when the bread is added.
    /// </summary>
    public override string Name { get; set; } = "Bread";
}
