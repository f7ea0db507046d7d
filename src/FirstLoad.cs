/*
 * Runs the splash loader. In the "FirstLoad" scene it waits 2 seconds, then loads "Menu"
 * asynchronously with activation held back. Update eases a slider and a percentage text toward the
 * load progress and activates the scene once the shown value reaches 100%.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FirstLoad : MonoBehaviour
{
    public Slider progressBar;
    public Text progressAmount;

    AsyncOperation asOp;
    float targetValue;
    float loadSpeed = 1f;

    void Start()
    {
        progressBar.value = 0;

        if (SceneManager.GetActiveScene().name == "FirstLoad")
        {
            StartCoroutine(WaitSplash());
        }
    }

    //异步加载场景
    IEnumerator AsyncLoad()
    {
        asOp = SceneManager.LoadSceneAsync("Menu");
        // While activation is held back, progress stops at 0.9, which is why 0.9 is treated as
        // done below.
        asOp.allowSceneActivation = false;
        yield return asOp;
    }

    void Update()
    {
        if (asOp != null)
        {

            targetValue = asOp.progress;

            if (asOp.progress >= 0.9f)
            {

                targetValue = 1;

            }

            if (targetValue != progressBar.value)
            {
                // Lerp closes a fraction of the gap each frame: with loadSpeed 1 at 60 fps, it
                // moves about 1/60 of the remaining distance.
                progressBar.value = Mathf.Lerp(progressBar.value, targetValue, Time.deltaTime * loadSpeed);

                // Lerp alone never quite reaches the target, so snapping within 0.01 lets the bar
                // hit exactly 1 and pass the 100% check.
                if (Mathf.Abs(progressBar.value - targetValue) < 0.01f)
                {
                    progressBar.value = targetValue;
                }
            }

            float showValue = progressBar.value;

            progressAmount.text = (int)(showValue * 100) + "%";
            // The int cast truncates, so 0.995 shows 99% and activation waits for the snap to 1.
            if ((int)(showValue * 100) == 100)
            {
                asOp.allowSceneActivation = true;
            }
        }
    }
    IEnumerator WaitSplash()
    {
        yield return new WaitForSeconds(2f);
        StartCoroutine(AsyncLoad());
    }
}
