/*
 * Plays a transition animation and then switches scenes: each public entry point starts a
 * coroutine that fires the animator's "Start" trigger, waits transitionTime seconds so the
 * animation can play, and then loads a scene by build index or by name. ButtonPressPassthrough
 * chooses the target from the active scene's build index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoaderScript : MonoBehaviour
{
    public Animator transition;
    public float transitionTime = 1f;

    public void LoadNextLevel()
    {
        // Targets the scene after the current one in build order, e.g. from index 2 it loads index
        // 3.
        StartCoroutine(LoadLevel(SceneManager.GetActiveScene().buildIndex + 1));
    }

    IEnumerator LoadLevel(int levelIndex)
    {
        transition.SetTrigger("Start");
        yield return new WaitForSeconds(transitionTime);
        SceneManager.LoadScene(levelIndex);
    }

    public void LoadCreditsScene()
    {
        StartCoroutine(LoadCreditsCo());
    }

    public void LoadGameScene()
    {
        StartCoroutine(LoadGameCo());
    }

    IEnumerator LoadCreditsCo()
    {
        transition.SetTrigger("Start");
        yield return new WaitForSeconds(transitionTime); 
        SceneManager.LoadScene("GameOver");
    }

    IEnumerator LoadGameCo()
    {
        transition.SetTrigger("Start");
        yield return new WaitForSeconds(transitionTime);
        SceneManager.LoadScene("Game");
        
    }

    public void ButtonPressPassthrough()
    {
        // Build indices 0 to 3 advance one scene, index 6 restarts at "Animatic", and any other
        // index does nothing.
        if (SceneManager.GetActiveScene().buildIndex < 4)
        {
            LoadNextLevel();
        }

        if (SceneManager.GetActiveScene().buildIndex == 6)
        {
            StartCoroutine(RestartAtAnim());
        }
    }

    IEnumerator RestartAtAnim()
    {
        transition.SetTrigger("Start");
        yield return new WaitForSeconds(transitionTime);
        SceneManager.LoadScene("Animatic");
    }

}
