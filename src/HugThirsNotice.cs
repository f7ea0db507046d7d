/*
 * Shows a hunger notice and a thirst notice while the matching bar image is filled to 30% or less,
 * and hides each one otherwise, checked again every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class HugThirsNotice : MonoBehaviour
{
    public Image hugBar;
    public Image thrBar;

    public GameObject hugNotice;
    public GameObject thrstyNotice;
    // Start is called before the first frame update
    void Start()
    {
        // Both notices start hidden until the first Update compares the bars.
        hugNotice.SetActive(false);
        thrstyNotice.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(hugBar.fillAmount <= 0.3f)
        {
            hugNotice.SetActive(true);
        }
        else
        {
            hugNotice.SetActive(false);
        }
        if (thrBar.fillAmount <= 0.3f)
        {
            thrstyNotice.SetActive(true);
        }
        else
        {
            thrstyNotice.SetActive(false);
        }
    }
}
