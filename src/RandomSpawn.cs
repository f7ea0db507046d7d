/*
 * Keeps a minimum population of six animal kinds near the player. Each frame it counts the active
 * objects carrying each tag, and for every kind below its floor it spawns one more copy of the
 * assigned prefab at a random horizontal offset from the player. At most one animal per kind is
 * added per frame, so a larger shortfall is filled over several frames.
 */
using UnityEngine;

public class RandomSpawn : MonoBehaviour
{
    public GameObject bear; 
    public GameObject pig;
    public GameObject player;
    public GameObject wolf;
    public GameObject goat;
    public GameObject bull;
    public GameObject dear;


    private void Update()
    {
        // The player is looked up again every frame, so the spawn methods always offset from the
        // current Player-tagged object.
        player = GameObject.FindGameObjectWithTag("Player");
        GameObject[] bears = GameObject.FindGameObjectsWithTag("bear");
        GameObject[] pigs = GameObject.FindGameObjectsWithTag("pig");
        GameObject[] wolfs = GameObject.FindGameObjectsWithTag("wolf");
        GameObject[] goats = GameObject.FindGameObjectsWithTag("goat");
        GameObject[] bulls = GameObject.FindGameObjectsWithTag("bull");
        GameObject[] dears = GameObject.FindGameObjectsWithTag("dear");
        // Bears are kept at two or more and the other kinds at three or more. For example, if one
        // bear is found, one bear is spawned this frame and the count is checked again on the next
        // frame.
        if (bears.Length < 2)
        {
            InitialtBears();
        }
        if (pigs.Length < 3)
        {
            InitialtPigs();
        }
        if (wolfs.Length < 3)
        {
            InitialtWolf();
        }
        if (goats.Length < 3)
        {
            InitialtGoat();
        }
        if (bulls.Length < 3)
        {
            InitialtBull();
        }
        if (dears.Length < 3)
        {
            InitialtDear();
        }
    }


    public void InitialtBears()
    {
        // Integer Random.Range excludes its maximum, so x runs from -150 to 249 and z from -150 to
        // 349. The spawn keeps the player's height and uses this spawner's rotation.
        int xrRand = Random.Range(-150, 250);
        int zrRand = Random.Range(-150,350);
        Instantiate(bear, player.transform.position + new Vector3(xrRand,0, zrRand), transform.rotation);
    }


    public void InitialtPigs()
    {
        int xrRand = Random.Range(-100, 130);
        int zrRand = Random.Range(-210, 120);
        Instantiate(pig, player.transform.position + new Vector3(xrRand, 0, zrRand), transform.rotation);
    }

    public void InitialtWolf()
    {

        int xrRand = Random.Range(-100, 160);
        int zrRand = Random.Range(-180, 190);
        Instantiate(wolf, player.transform.position + new Vector3(xrRand, 0, zrRand), transform.rotation);
    }

    public void InitialtGoat()
    {

        int xrRand = Random.Range(-130, 120);
        int zrRand = Random.Range(-14, 140);
        Instantiate(goat, player.transform.position + new Vector3(xrRand, 0, zrRand), transform.rotation);
    }

    public void InitialtBull()
    {

        int xrRand = Random.Range(-122, 110);
        int zrRand = Random.Range(-54, 140);
        Instantiate(bull, player.transform.position + new Vector3(xrRand, 0, zrRand), transform.rotation);
    }

    public void InitialtDear()
    {

        int xrRand = Random.Range(-192, 160);
        int zrRand = Random.Range(-134, 140);
        Instantiate(dear, player.transform.position + new Vector3(xrRand, 0, zrRand), transform.rotation);
    }
}
