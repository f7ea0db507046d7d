/*
 * On level 6, the player's first entry into this trigger enables the gate's Animator, sets the run
 * flag on the first six goats, and requests the level win 4 s later.
 */
using UnityEngine;

public class Releasethegoats : MonoBehaviour
{
    public GameObject gate;
    public GameObject[] goatstorelease;
    private bool once = true;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            if (once)
            {
                // The flag clears on the first player entry even on other levels, so any later
                // entry does nothing.
                once = false;
                if(StaticClass.levelIndex == 6)
                {
                    gate.GetComponent<Animator>().enabled = true;
                    for(int i = 0; i < 6; i ++)
                    {
                        goatstorelease[i].GetComponent<Animator>().SetBool("run", true);
                    }
                    Invoke("gamewin", 4f);
                }
            }
        }
    }

    void gamewin()
    {
        GameObject.FindGameObjectWithTag("Levels").GetComponent<LevelMasterHandler>().LevelWinFunction();
    }
}
