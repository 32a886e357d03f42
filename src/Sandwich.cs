/*
 * Records an ordered list of ingredient objects with a parallel list of their names, filled one at
 * a time by AddIngredient or randomly by GenerateSandwich. A sandwich typed "player" also calls
 * IsNowSandwich on each added ingredient. The getters return the internal lists themselves, so
 * callers see later additions. GenerateSandwich needs the PrefabManager that Start looks up.
 */
using System.Collections.Generic;
using UnityEngine;


public class Sandwich : MonoBehaviour
{
    private string typeOfSandwich;
    private PrefabManager prefabManager;
    /// <summary>
    /// Parallel to ingrediantStrings: index i holds the object whose Name sits at index i there.
    /// </summary>
    private List<GameObject> ingredientOrder = new List<GameObject>();
    private List<string> ingrediantStrings = new List<string>();

    public Sandwich(string type)
    {
        typeOfSandwich = type;
        // Runs Start at once so the PrefabManager is found.
        Start();
    }

    void Awake()
    {
        
    }

    private void Start()
    {
        prefabManager = GameObject.FindGameObjectWithTag("PrefabManager").GetComponent<PrefabManager>();
    }

    public void AddIngredient(GameObject ingredient)
    {
        // A null ingredient is skipped, keeping both lists the same length.
        if(ingredient != null)
        {
            if (typeOfSandwich == "player")
            {
                ingredient.GetComponent<Ingredient>().IsNowSandwich();
            }
            ingredientOrder.Add(ingredient);
            ingrediantStrings.Add(ingredient.GetComponent<Ingredient>().Name);
        }
    }

    public List<GameObject> GetCurrentSandwichIngredients()
    {
        return ingredientOrder;
    }

    public List<string> GetCurrentSandwichIngredientsString()
    {
        return ingrediantStrings;
    }

    public void DebugSandwich()
    {
        float counter = 1;
        foreach(GameObject gO in ingredientOrder)
        {
            Debug.Log($"Generated Sandwhich [{counter}] - {gO.GetComponent<Ingredient>().Name}");
            counter++;
        }
    }

    public void GenerateSandwich()
    {

        Debug.Log("Starting Generation of Sammich");

        // The integer Range excludes 9, so a sandwich has 6, 7 or 8 layers; with 6, indices 0 and
        // 5 are bread and 1 to 4 are random fillings.
        int numberOfIngredients = Random.Range(6, 9);

        Debug.Log($"Generated Sammich will have {numberOfIngredients} ingredients");

        for (int i = 0; i < numberOfIngredients; i++)
        {
            //First index should be the top bun, last should be bottom bun
            if (i == 0 || i == numberOfIngredients -1)
            {
                GameObject newBread = Instantiate(prefabManager.BreadGO);
                // Generated copies are deactivated so they stay out of the scene, while
                // AddIngredient still records their names.
                newBread.SetActive(false);
                AddIngredient(newBread);
                continue;
            }
            
            GameObject newIngredient;
            // Picks 1 to 4, one per filling type, so the default branch is not reached with these
            // bounds.
            switch (Random.Range(1, 5))
            {
                //Meat
                case 1:
                    newIngredient = Instantiate(prefabManager.MeatGO);
                    newIngredient.SetActive(false);
                    AddIngredient(newIngredient);
                    break;
                //Cheese
                case 2:
                    newIngredient = Instantiate(prefabManager.CheeseGO);
                    newIngredient.SetActive(false);
                    AddIngredient(newIngredient);
                    break;
                //Lettuce
                case 3:
                    newIngredient = Instantiate(prefabManager.LettuceGO);
                    newIngredient.SetActive(false);
                    AddIngredient(newIngredient);
                    break;
                //Tomato
                case 4:
                    newIngredient = Instantiate(prefabManager.TomatoGO);
                    newIngredient.SetActive(false);
                    AddIngredient(newIngredient);
                    break;

                default:
                    Debug.Log("EVERYTHING IS FUCKERED");
                    break;

            }
        }
    }

    public int GetAmountOfIngredients()
    {
        return ingredientOrder.Count;
    }

    public string GetNameAtIndex(int i)
    {
        // An index outside the list throws instead of returning "F".
        if(ingrediantStrings[i] == null)
        {
            return "F";
        }
        return ingrediantStrings[i];
    }
}
