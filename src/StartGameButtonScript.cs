/*
 * Button handler asking the LevelLoaderScript on myLL to load the next scene.
 */
using UnityEngine;

public class StartGameButtonScript : MonoBehaviour
{
    public GameObject myLL;
    
    public void StartGamePressed()
    {
        myLL.GetComponent<LevelLoaderScript>().LoadNextLevel();
    } 
}
