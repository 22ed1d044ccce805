/*
 * Loads the Pop_Game scene asynchronously when LoadTheGame is called. Activation is held back,
 * then allowed on the first loop pass, and the coroutine yields each frame until loading finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pop_LoadGame : MonoBehaviour
{
    public void LoadTheGame()
    {
        StartCoroutine(WaitLoadTheGame());
    }

    IEnumerator WaitLoadTheGame()
    {
        AsyncOperation async = SceneManager.LoadSceneAsync("Pop_Game");
        async.allowSceneActivation = false;

        while (!async.isDone)
        {
            async.allowSceneActivation = true;
            yield return null;
        }
    }
}
