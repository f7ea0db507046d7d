using UnityEngine;

public class Bomb : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Shows the first child, hides this mesh, then removes everything three seconds later.
    /// </summary>
    public void startblast()
    {
        this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
        this.gameObject.GetComponent<MeshRenderer>().enabled=false;
        Invoke("destroyblast",3);
    }


    void destroyblast()
    {
        Destroy(this.gameObject);

    }
}
