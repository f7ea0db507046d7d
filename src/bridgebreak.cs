/*
 * Breaks a bridge by letting its pieces fall, then six seconds later declares the level won unless
 * the level-fail panel is showing.
 */
using UnityEngine;

public class bridgebreak : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public GameObject levelfail;
    public void destroy()
    {
        // The loop bound counts Rigidbody components in this hierarchy, while each index is used
        // as a direct child, so each of those children must carry a Rigidbody.
        for (int i = 0; i < this.gameObject.transform.GetComponentsInChildren<Rigidbody>().Length; i++)
        {
            this.gameObject.transform.GetChild(i).gameObject.GetComponent<Rigidbody>().useGravity = true;
            this.gameObject.transform.GetChild(i).gameObject.GetComponent<Rigidbody>().isKinematic = false;
        }
        Invoke("breaknow", 6);
    
    }

    private void breaknow()
    {
        if (!levelfail.activeSelf)
        {
            GameObject.FindGameObjectWithTag("Levels").GetComponent<LevelMasterHandler>().LevelWinFunction();
        }

    }
}
