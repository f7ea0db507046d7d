/*
 * Handles result-screen buttons: Restart reloads the scene that was active when Start ran, and
 * BackToMenu loads "Menu".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LvFinal : MonoBehaviour {
    string curLvName;
    void Start () {
        curLvName = SceneManager.GetActiveScene().name;
    }
    public void Restart()
    {
        SceneManager.LoadScene(curLvName);
    }
    public void BackToMenu()
    {
        SceneManager.LoadScene("Menu");
    }
}
