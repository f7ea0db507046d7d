/*
 * Turns this object to match the camera's rotation, eases it upward at about 2 units per second
 * and destroys it two seconds later.
 */
using UnityEngine;

public class Billboad : MonoBehaviour
{


    // Update is called once per frame
    void Update()
    {
        transform.rotation = Camera.main.transform.rotation;
        if (this.gameObject)
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x,transform.position.y+1,transform.position.z), 2 * Time.deltaTime);
        }
        Destroy(this.gameObject,2);
    }
}
