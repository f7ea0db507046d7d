/*
 * Handles pause-menu and level-flow buttons and keeps settings live. Awake loads the music and
 * sensitivity sliders from StaticClass. Update writes them back every frame, applying music to
 * this object's AudioSource and sensitivity to the main camera's orbit aiming speeds. OnButton
 * switches on the button's string name and restores Time.timeScale before any scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameMenuHandler : MonoBehaviour
{

    public GameObject pauseMenu = null;
    /// <summary>
    /// Set when "Next" is pressed; being static, it survives the scene load.
    /// </summary>
    public static bool loadLevelScreen;
    public GameObject sensitivity;
    public GameObject music;
    public GameObject objectiveScreen;
    /// <summary>
    /// Runs before Update copies the sliders back, so stored settings are not overwritten by slider
    /// defaults.
    /// </summary>
    void Awake()
    {
        music.GetComponent<Slider>().value = StaticClass.music;
        sensitivity.GetComponent<Slider>().value = StaticClass.sensitivity;
    }
    void Update()
    {
        StaticClass.music = music.GetComponent<Slider>().value;
        StaticClass.sensitivity = sensitivity.GetComponent<Slider>().value;
        GetComponent<AudioSource>().volume = StaticClass.music;
        // Aiming speed is four times the slider value, e.g. sensitivity 0.5 gives 2 on both axes.
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<ThirdPersonOrbitCamBasic>().horizontalAimingSpeed = StaticClass.sensitivity * 4;
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<ThirdPersonOrbitCamBasic>().verticalAimingSpeed = StaticClass.sensitivity * 4;
    }
    public void OnButton(string name)
    {
        switch (name)
        {
            case "Pause":
                {
                    // A time scale of 0 freezes physics and scaled time while the pause menu is
                    // open.
                    Time.timeScale = 0.0f;
                    pauseMenu.SetActive(true);
                    // Calls a Java method named Move on the current Android activity through the
                    // UnityPlayer bridge, so this works only in an Android build.
                    using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        jo.Call("Move");
                    }
                    break;
                }
            case "MainMenu":
                {
                    // Clears the destroyed-car count so the next run starts at zero. Time scale is
                    // restored first because it carries across scenes; otherwise the menu would
                    // open frozen.
                    StaticClass.carsdestroyed = 0;
                    Time.timeScale = 1.0f;
                    SceneManager.LoadScene("Menu");
                    Debug.Log("返回主菜单");
                    using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        jo.Call("Move");
                    }
                    break;
                }
            case "Restart":
                {
                    StaticClass.carsdestroyed = 0;
                    Time.timeScale = 1.0f;
                    SceneManager.LoadScene("Game");
                    break;
                }
            case "Resume":
                {
                    Time.timeScale = 1.0f;
                    pauseMenu.SetActive(false);
                    break;
                }
            case "Next":
                {
                    StaticClass.carsdestroyed = 0;
                    Time.timeScale = 1.0f;
                    loadLevelScreen = true;
                    // Levels stop at 10. From level 9, Next becomes level 10 and reloads "Game";
                    // from level 10 it returns to the menu.
                    if (StaticClass.levelIndex < 10)
                     {
                        StaticClass.levelIndex += 1;
                        SceneManager.LoadScene("Game");
                    }
                    else
                    {
                        SceneManager.LoadScene("Menu");
                    }
                    break;
                }
            case "ObjectiveOK":
                {
                    Time.timeScale = 1f;
                    objectiveScreen.SetActive(false);
                    break;
                }
        }
    }
}
