/*
 * Shows the shared eat button and progress bar while the player stands in this trigger next to a
 * dead pig, and hides them when the player leaves. The button becomes 80 by 80 and the bar returns
 * to full scale; zero size and scale hide them again.
 */
using UnityEngine;
using UnityEngine.UI;

public class DetPig : MonoBehaviour
{
    private Image eatBt;
    private Image eatBar;

    GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        eatBt = GameObject.Find("eatButton").GetComponent<Image>();
        eatBar = GameObject.FindGameObjectWithTag("eatprogress").GetComponent<Image>();
        eatBt.rectTransform.sizeDelta = Vector3.zero;
        eatBar.rectTransform.localScale = Vector3.zero;
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player" && GetComponentInParent<Pig>().isDie)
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
            eatBar.rectTransform.localScale =Vector3.zero;
        }
    }
}
