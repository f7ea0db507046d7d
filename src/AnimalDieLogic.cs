/*
 * Counts this animal's death once in the level-mode kill tally. Start caches the animal components
 * on the same object and the scene's LevelModeTarget. Update then polls their isDie flags and
 * raises the matching kill counter on that target.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AnimalDieLogic : MonoBehaviour
{
    /// <summary>
    /// Cleared after the first counted death, so each animal adds to one counter exactly once.
    /// </summary>
    bool canDo = true;
    AnimalHP bear;
    Pig pig;
    Dear dear;
    Goat goat;
    Bull bull;
    Wolf wolf;
    LevelModeTarget lmt;

    void Start()
    {
        bear = GetComponent<AnimalHP>();
        pig = GetComponent<Pig>();
        dear = GetComponent<Dear>();
        goat = GetComponent<Goat>();
        bull = GetComponent<Bull>();
        wolf = GetComponent<Wolf>();
        lmt = FindObjectOfType<LevelModeTarget>();
    }

    void Update()
    {
        // When no LevelModeTarget was found, the rest is skipped unless the active scene is
        // "LevelMode".
        if (lmt == null)
        {
            if (SceneManager.GetActiveScene().name != "LevelMode")
            {
                return;
            }
        }
      
        // The checks run in this order, and clearing canDo blocks every later branch. An object
        // with several animal components is therefore counted only under the first dead one.
        if (bear != null && bear.isDie && canDo)
        {
            lmt.killBearAmount++;
            canDo = false;
        }
        if (pig != null && pig.isDie && canDo)
        {
            lmt.killPigAmount++;
            canDo = false;
        }
        if (dear != null && dear.isDie && canDo)
        {
            lmt.killDearAmount++;
            canDo = false;
        }
        if (goat != null && goat.isDie && canDo)
        {
            lmt.killGoatAmount++;
            canDo = false;
        }
        if (wolf != null && wolf.isDie && canDo)
        {
            lmt.killWolfAmount++;
            canDo = false;
        }
        if (bull != null && bull.isDie && canDo)
        {
            lmt.killBullAmount++;
            canDo = false;
        }
    }
}
