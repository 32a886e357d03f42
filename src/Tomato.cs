/*
 * Ingredient subclass whose Name starts as "Tomato".
 */
using UnityEngine;

public class Tomato : Ingredient
{
    public override string Name { get; set; } = "Tomato";
}
