/*
 * Runs a timed kill task on its own UI. It counts taskTime down and shows the remaining time as
 * mm:ss along with the kill progress. When killPigsAmount equals targetAmount, it reveals the
 * finished badge, grants addExp through Items.LevelUp and destroys itself after 2 s. If the timer
 * reaches zero first, it destroys itself without granting the reward.
 */
using UnityEngine;
using UnityEngine.UI;

public class Task1 : MonoBehaviour
{
    public int targetAmount = 3;
    public float taskTime = 300;
    public int killPigsAmount;
    Image taskfinish;
    Text exp;
    Items it;
    bool canDo = true;

    public int addExp = 80;

    // Start is called before the first frame update
    void Start()
    {
        it = GameObject.Find("GameManager").GetComponent<Items>();
        foreach(Transform tr in GetComponentsInChildren<Transform>())
        {
            if(tr.transform.name == "TaskFinished")
            {
                taskfinish = tr.GetComponent<Image>();
            }
            if(tr.transform.name == "finsishText2")
            {
                exp = tr.GetComponent<Text>();
            }
        }
        // The finished badge is hidden by zero scale until completion; children named
        // "TaskFinished" and "finsishText2" must both exist.
        taskfinish.transform.localScale = Vector3.zero;
    }

    // Update is called once per frame
    void Update()
    {
        taskTime -= Time.deltaTime;

        if (taskTime <= 0)
        {
            taskTime = 0f;
            Destroy(gameObject);
        }

        // Example: taskTime 125.7 truncates to 125 and is shown as 02:05.
        transform.GetChild(0).GetChild(0).GetChild(0).
            GetComponent<Text>().text = string.Format("{0:D2}:{1:D2}", (int)taskTime / 60, (int)taskTime % 60);

        transform.GetChild(0).GetChild(0).
            GetComponent<Text>().text = killPigsAmount + "/" + targetAmount;

        if(killPigsAmount == targetAmount && canDo)
        {
            print("task1 finished");
            taskfinish.transform.localScale = Vector3.one;
            exp.text = addExp + "XP";
            canDo = false;
            it.LevelUp(addExp);
            Destroy(gameObject,2);
        }
    }   
}
