using UnityEngine;

public class GenerateTasks : MonoBehaviour
{
    public GameObject sonPos;
    GameObject taskR;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps one task under sonPos. A new task is made on the first frame after the previous
        // one is destroyed.
        if(sonPos.transform.childCount <= 0)
        {
            SS();
        }
    }

    public void SS()
    {
        // The int upper bound is exclusive, so this loads one of the Resources prefabs "task1" to
        // "task7".
        int ran = Random.Range(1, 8);
        taskR = Resources.Load("task" + ran) as GameObject;
        Instantiate(taskR, sonPos.transform.position, Quaternion.identity, sonPos.transform);
    }
}
