using UnityEngine;

public class Cheese : Ingredient
{
    /// <summary>
    /// This name is stored in Sandwich's name list when the cheese is added.
    /// </summary>
    public override string Name { get; set; } = "Cheese";
}
