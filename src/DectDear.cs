/*
 * Shows the shared eat button and progress bar while the player stands in this trigger next to a
 * dead deer, and hides them when the player leaves. Hiding is done by zero size and zero scale,
 * not by deactivation.
 */
using UnityEngine;
using UnityEngine.UI;

public class DectDear : MonoBehaviour
{
    private Image eatBt;
    private Image eatBar;
    GameObject player;
    /// <summary>
    /// Hiding in Awake means the UI is already hidden before Start runs on the scene's objects.
    /// </summary>
    void Awake()
    {
        eatBt = GameObject.Find("eatButton").GetComponent<Image>();
        eatBar = GameObject.FindGameObjectWithTag("eatprogress").GetComponent<Image>();
        eatBt.rectTransform.sizeDelta = Vector3.zero;
        eatBar.rectTransform.localScale = Vector3.zero;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player" && GetComponentInParent<Dear>().isDie)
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
