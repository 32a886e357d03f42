/*
 * Holds the five ingredient prefabs assigned in the Inspector and exposes them through read-only
 * properties; Sandwich finds it by tag to instantiate ingredients.
 */
using UnityEngine;

public class PrefabManager : MonoBehaviour
{
    [SerializeField] private GameObject breadGO;
    [SerializeField] private GameObject meatGO;
    [SerializeField] private GameObject cheeseGO;
    [SerializeField] private GameObject lettuceGO;
    [SerializeField] private GameObject tomatoGO;

    public GameObject BreadGO { get { return breadGO; } }
    public GameObject MeatGO { get { return meatGO; } }
    public GameObject CheeseGO { get { return cheeseGO; } }
    public GameObject LettuceGO { get { return lettuceGO; } }
    public GameObject TomatoGO { get { return tomatoGO; } }

    // Start is called before the first frame update
    void Start()
    {
        // Survives scene loads so the prefab references stay reachable after LoadScene.
        DontDestroyOnLoad(this.gameObject);
    }
}
