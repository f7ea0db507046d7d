/*
 * Each time the selection panel is enabled, it hides the second child of each of the first
 * LevelsUnlocked level buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelectionHandler : MonoBehaviour {
    public GameObject[] levels;
    void OnEnable()
    {
            for (int i = 0; i < PlayerPrefs.GetInt("LevelsUnlocked"); i++)
            {
                levels[i].transform.GetChild(1).gameObject.SetActive(false);
            }
    }
}
