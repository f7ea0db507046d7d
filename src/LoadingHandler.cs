/*
 * Starts loading the Game scene as soon as this object starts, keeps it from activating, and
 * allows the switch after a three-second wait.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingHandler : MonoBehaviour
{
    private AsyncOperation async;
    private void Start()
    {
        async = SceneManager.LoadSceneAsync("Game");
        async.allowSceneActivation = false;
        StartCoroutine(LoadWait());
    }
    IEnumerator LoadWait()
    {
        yield return new WaitForSeconds(3f);
        async.allowSceneActivation = true;

    }
}
