/*
 * Shows a loading screen for the LevelMode scene. Start finds the slider and percentage text by
 * name, and it starts an async load with activation held back only when the active scene is
 * LoadLvMode. Update then eases the bar toward the load progress and lets the scene switch in once
 * the bar reads 100%.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class LoadLvMode : MonoBehaviour
{
    Slider progressBar;//进度条
    Text progressAmount;

    //用于异步加载
    AsyncOperation asOp;

    private float targetValue;//加载进度
    private float loadSpeed = 1;//进度条加载速度
    // Use this for initialization
    void Start()
    {
        progressBar = GameObject.Find("rogressbar").GetComponent<Slider>();
        progressAmount = GameObject.Find("progresstext").GetComponent<Text>();

        progressBar.value = 0;
        if (SceneManager.GetActiveScene().name == "LoadLvMode")
        {
            StartCoroutine(AsyncLoad());
        }
    }

    IEnumerator AsyncLoad()
    {
        asOp = SceneManager.LoadSceneAsync("LevelMode");
        asOp.allowSceneActivation = false;
        yield return asOp;
    }

    // Update is called once per frame
    void Update()
    {
        if (asOp != null)
        {
            targetValue = asOp.progress; //asOp.progress这个值最大为0.9

            // Held activation stops progress at 0.9. Without this jump to 1.0, the bar could never
            // reach 100% and activation would never be allowed.
            if (asOp.progress >= 0.9f)
            {
                targetValue = 1.0f;
            }

            if (targetValue != progressBar.value)
            {
                //插值运算
                progressBar.value = Mathf.Lerp(progressBar.value, targetValue, Time.deltaTime * loadSpeed);
                if (Mathf.Abs(progressBar.value - targetValue) < 0.01f)
                {
                    progressBar.value = targetValue;
                }
            }

            progressAmount.text = (int)(progressBar.value * 100) + "%";
            // The truncating cast turns 0.999 into 99, so activation waits until the snap above
            // sets the value to exactly 1.0.
            if ((int)(progressBar.value * 100) == 100)
            {   //允许异步加载完毕后自动切换场景
                asOp.allowSceneActivation = true;
            }
        }
    }
}
