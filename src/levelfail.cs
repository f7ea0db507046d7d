/*
 * Acts as a fail zone: when the Player enters, it freezes time, shows the gameover panel and calls
 * Move on the Android activity.
 */
using UnityEngine;

public class levelfail : MonoBehaviour
{
    public GameObject gameover;//将gameover面板拖到gameover
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Checking whether the panel is already active makes this run only once, even if the
            // player enters the zone again.
            if (gameover.activeSelf != true)
            {
                Debug.Log("死亡");
                Time.timeScale = 0;
                gameover.SetActive(true);
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("Move");
                }
            }
        }
    }
}
