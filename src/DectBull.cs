/*
 * Shows the shared eat button and progress bar while the player stands in this trigger next to a
 * dead bull, and hides them when the player leaves. Both start hidden by shrinking the button to
 * zero size and the bar to zero scale, without deactivating either object.
 */
using UnityEngine;
using UnityEngine.UI;
public class DectBull : MonoBehaviour
{
    GameObject player;
    private Image eatBt;
    private Image eatBar;
    void Start()
    {
        eatBt = GameObject.Find("eatButton").GetComponent<Image>();
        eatBar = GameObject.FindGameObjectWithTag("eatprogress").GetComponent<Image>();
        eatBt.rectTransform.sizeDelta = Vector3.zero;
        eatBar.rectTransform.localScale = Vector3.zero;
    }
    private void OnTriggerStay(Collider other)
    {

        if (other.tag == "Player" && GetComponentInParent<Bull>().isDie)
        {
            eatBt.rectTransform.sizeDelta = new Vector3(80, 80, 0);
            eatBar.rectTransform.localScale = Vector3.one;

        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            eatBt.rectTransform.sizeDelta = Vector3.zero;
            eatBar.rectTransform.localScale = Vector3.zero;
        }
    }
}
