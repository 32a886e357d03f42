/*
 * Adds each object tagged "Ingredient" that enters this trigger to the GameManager's player
 * sandwich; Start finds the GameManager through the "GameController" tag.
 */
using UnityEngine;

public class PlateDetection : MonoBehaviour
{
    GameManager gameManager;

    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
    }


    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Ingredient")
        {
            gameManager.PlayerSammich.AddIngredient(col.gameObject);
        }
    }

    private void OnTriggerExit(Collider col)
    {
        
    }
}
