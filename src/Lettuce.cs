/*
 * An ingredient whose overridden Name starts as "Lettuce" and can be changed.
 */
using UnityEngine;

public class Lettuce : Ingredient
{
    string name;

    public override string Name { get; set; } = "Lettuce";
}
