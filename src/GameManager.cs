using UnityEngine;

/// <summary>
/// Sits on the object tagged "GameController".
/// </summary>
public class GameManager : MonoBehaviour
{
    // The hands drop input while this is false.
    public bool AllowInput { get; set; } = true;

    public Sandwich PlayerSammich { get; private set; }

    // Start is called before the first frame update
    void Start()
    {
        PlayerSammich = new Sandwich("player");

        // The recipe to build is generated and logged when the game starts.
        Sandwich generatedSammich = new Sandwich("generated");
        generatedSammich.GenerateSandwich();
        generatedSammich.DebugSandwich();
    }
}
