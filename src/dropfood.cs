/*
 * Acts as the level-winning trigger. On the first Player contact it swaps the goat-carried food
 * for the ground food, then five seconds later calls LevelWinFunction on the object tagged Levels.
 */
using UnityEngine;

public class dropfood : MonoBehaviour
{
    public GameObject foodongoat;//原图
    public GameObject groundfood;
    bool once = true;
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && once)
        {
            once = false;
            foodongoat.SetActive(false);
            groundfood.SetActive(true);
            Invoke("gamewin", 5);//5秒胜利
        }
    }

    void gamewin()
    {//胜利逻辑
        GameObject.FindGameObjectWithTag("Levels").GetComponent<LevelMasterHandler>().LevelWinFunction();
    }
}
