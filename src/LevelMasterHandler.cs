/*
 * Drives story levels. Start shows the objective screen, activates only the level object for
 * StaticClass.levelIndex with its objective text, and freezes time. It then picks one of two
 * object pairs from the "lu" preference and calls into the Android activity. LevelWinFunction is
 * called on success: it pauses the game, shows the win panel, pays 100 cash and raises
 * LevelsUnlocked to the next level. The fields at the end are set in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelMasterHandler : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
        // Time stays frozen until the objective screen is dismissed; GameMenuHandler's
        // "ObjectiveOK" sets the time scale back to 1.
        objectiveScreen.SetActive(true);
        LoadNextLevel();
        // A value of 0 shows lu and ding, and 1 shows meihualu and ding1. Any other value leaves
        // all four as they are in the scene.
        if (PlayerPrefs.GetInt("lu") == 0)
        {
            lu.SetActive(true);
            meihualu.SetActive(false);
            ding.SetActive(true);
            ding1.SetActive(false);
        }
        else
        if (PlayerPrefs.GetInt("lu") == 1)
        {
            lu.SetActive(false);
            meihualu.SetActive(true);
            ding.SetActive(false);
            ding1.SetActive(true);
        }
        Debug.Log("场景又加载...");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("Move");
        }
    }// 完成场景的初始化
    void LoadNextLevel()
     {
        Time.timeScale = 0;
        // Expects ten entries in levels. levelIndex is 1-based, so level 1 maps to element 0 of
        // both arrays.
        for (int i = 0; i < 10; i++)
        {
            levels[i].SetActive(false);
        }
        levels[StaticClass.levelIndex-1].SetActive(true);
       objectiveStatement.GetComponent<Text>().text = objectiveStatements[StaticClass.levelIndex - 1];
     }
    public void LevelWinFunction()
    {    
        Time.timeScale = 0;
        levelWin.SetActive(true);
        Debug.Log("闯关成功");
        // Cash is added on every win, replays included.
        PlayerPrefs.SetInt("CurrentCash", PlayerPrefs.GetInt("CurrentCash") + 100);
        if (StaticClass.levelIndex == 1)
        {
            // Each branch sets the count to levelIndex + 1, but only if that moves it forward.
            // Winning level 3 with LevelsUnlocked at 7 keeps 7 and leaves customs unchanged, and
            // winning level 10 unlocks nothing further.
            if (PlayerPrefs.GetInt("LevelsUnlocked") <= 2)
            {
                PlayerPrefs.SetInt("LevelsUnlocked", 2);
                customs.text = "2";
            }
        }
        else if (StaticClass.levelIndex == 2)
        {
            if (PlayerPrefs.GetInt("LevelsUnlocked") <= 3)
            {
                PlayerPrefs.SetInt("LevelsUnlocked", 3);
                customs.text = "3";
            }
        }
        else if (StaticClass.levelIndex == 3)
        {
            if (PlayerPrefs.GetInt("LevelsUnlocked") <= 4)
            {
                PlayerPrefs.SetInt("LevelsUnlocked", 4);
                customs.text = "4";
            }
        }
        else if (StaticClass.levelIndex == 4)
        {
            if (PlayerPrefs.GetInt("LevelsUnlocked") <= 5)
            {
                PlayerPrefs.SetInt("LevelsUnlocked", 5);
                customs.text = "5";
            }
        }
        else if (StaticClass.levelIndex == 5)
        {
            if (PlayerPrefs.GetInt("LevelsUnlocked") <= 6)
            {
                PlayerPrefs.SetInt("LevelsUnlocked", 6);
                customs.text = "6";
            }
        }
        else if (StaticClass.levelIndex == 6)
        {
            if (PlayerPrefs.GetInt("LevelsUnlocked") <= 7)
            {
                PlayerPrefs.SetInt("LevelsUnlocked", 7);
                customs.text = "7";
            }
        }
        else if (StaticClass.levelIndex == 7)
        {
            if (PlayerPrefs.GetInt("LevelsUnlocked") <= 8)
            {
                PlayerPrefs.SetInt("LevelsUnlocked", 8);
                customs.text = "8";
            }
        }
        else if (StaticClass.levelIndex == 8)
        {
            if (PlayerPrefs.GetInt("LevelsUnlocked") <= 9)
            {
                PlayerPrefs.SetInt("LevelsUnlocked", 9);
                customs.text = "9";
            }
        }
        else if (StaticClass.levelIndex == 9)
        {
            if (PlayerPrefs.GetInt("LevelsUnlocked") <= 10)
            {
                PlayerPrefs.SetInt("LevelsUnlocked", 10);
                customs.text = "10";
            }
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("Move");
        }
    }//完成任务的逻辑
    /// <summary>
    /// Index i holds the objective for level i + 1.
    /// </summary>
    public string[] objectiveStatements;//定义一个数组，存放目标语句
    public GameObject levelWin;
    public GameObject objectiveScreen;
    public Text objectiveStatement;//将语句显示到这个文本中
    public GameObject[] levels;//定义数组，存放关卡
    public Text customs;//关卡
    public GameObject lu;
    public GameObject meihualu;
    public GameObject ding;
    public GameObject ding1;
}
