/*
 * Applies the skin chosen in PlayerPrefs under "NowSkin" to this SkinnedMeshRenderer, checking the
 * value every frame so a change made elsewhere shows on the next frame.
 */
using UnityEngine;

public class ChangeSkin : MonoBehaviour
{
    /// <summary>
    /// Cached in Start; Update assumes the object carries a SkinnedMeshRenderer.
    /// </summary>
    SkinnedMeshRenderer smr;
    public Material s1;
    public Material s2;
    public Material s3;
    public Material s4;
    public Material s5;
    public Material s6;
    public Material s7;
    public Material s8;
    public Material s9;
    public Material s10;
    // Start is called before the first frame update
    void Start()
    {
        smr = GetComponent<SkinnedMeshRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Each stored name from "s1" to "s10" maps to the material field of the same name. Any
        // other value, including a missing key, leaves the current material in place.
        if (PlayerPrefs.GetString("NowSkin") == "s1")
        {
            smr.material = s1;
        }
        if (PlayerPrefs.GetString("NowSkin") == "s2")
        {
            smr.material = s2;
        }
        if (PlayerPrefs.GetString("NowSkin") == "s3")
        {
            smr.material = s3;
        }
        if (PlayerPrefs.GetString("NowSkin") == "s4")
        {
            smr.material = s4;
        }
        if (PlayerPrefs.GetString("NowSkin") == "s5")
        {
            smr.material = s5;
        }
        if (PlayerPrefs.GetString("NowSkin") == "s6")
        {
            smr.material = s6;
        }
        if (PlayerPrefs.GetString("NowSkin") == "s7")
        {
            smr.material = s7;
        }
        if (PlayerPrefs.GetString("NowSkin") == "s8")
        {
            smr.material = s8;
        }
        if (PlayerPrefs.GetString("NowSkin") == "s9")
        {
            smr.material = s9;
        }
        if (PlayerPrefs.GetString("NowSkin") == "s10")
        {
            smr.material = s10;
        }
    }
}
