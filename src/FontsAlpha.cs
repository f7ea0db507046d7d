using UnityEngine;
using UnityEngine.UI;

public class FontsAlpha : MonoBehaviour
{
    Text t;
    float _a;
    // Use this for initialization
    void Start()
    {
        t = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Alpha sweeps 0 to 1 and back, one full cycle every two seconds.
        float a = Mathf.PingPong(Time.time, 1);
        t.color = new Color(t.color.r, t.color.g, t.color.b, a);
    }
}
