using UnityEngine;
using UnityEngine.UI;

public class targetcarshandler : MonoBehaviour
{
    bool once = true;

    public GameObject targettoshow;
    public int carstodestroy;

    private void Start()
    {
        // Publishes this level's car target and reveals the counter's parent panel.
        StaticClass.targetcars = carstodestroy;
        targettoshow.transform.parent.gameObject.SetActive(true);
    }

    private void Update()
    {
        targettoshow.GetComponent<Text>().text = StaticClass.carsdestroyed.ToString();

        // Wins only on levels 4, 7, 8 and 10. On other levels the counter text still updates.
        if (StaticClass.levelIndex == 4 || StaticClass.levelIndex == 7 || StaticClass.levelIndex == 8 || StaticClass.levelIndex == 10)
        {
            // The win needs the target reached or passed. The once flag stops the 5 s win from
            // being scheduled again on later frames.
            if (StaticClass.carsdestroyed >= StaticClass.targetcars && once == true)
            {
                once = false;
                Invoke("gamewin", 5f);
            }
        }
    }

    void gamewin()
    {
        // Zeroed before the win so the next level's count starts from 0.
        StaticClass.carsdestroyed = 0;
        GameObject.FindGameObjectWithTag("Levels").GetComponent<LevelMasterHandler>().LevelWinFunction();
    }
}
