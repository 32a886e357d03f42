/*
 * Ingredient subclass whose Name starts as "Meat".
 */
using UnityEngine;

public class Meat : Ingredient
{
    public override string Name { get; set; } = "Meat";   
}
