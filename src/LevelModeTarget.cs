/*
 * Tracks the hunting-mode goal. Start finds the goal and result UI by object name, reads the
 * chosen goal from the "LevelName" preference and caches the player's Move. Each frame the goal
 * name selects one kill counter, which AnimalDieLogic increments. The first kill shows the success
 * UI and pays 20 gold; the player's first death before that shows the failure UI instead. The
 * full-screen video is requested at most once across both outcomes.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelModeTarget : MonoBehaviour
{
    bool canDo = true;
    /// <summary>
    /// Raised by AnimalDieLogic; only the counter matching the current goal is checked.
    /// </summary>
    public int killBearAmount;//击杀次数的条件   击杀次数小于等于和这个条件  就执行这个施工杀动物方法
    public int killPigAmount;
    public int killDearAmount;
    public int killBullAmount;
    public int killGoatAmount;
    public int killWolfAmount;


    Text taskNotice;//任务提示文本
    Text taskStateTextOk;//关卡完成时候的文本
    Text taskStateTextFail;//关卡失败时候的文本
    Text taskOverGetText;//关卡完成后获取的钱
    /// <summary>
    /// Result panels are shown or hidden by setting localScale to one or zero, not by toggling
    /// active state.
    /// </summary>
    Image MissionState;//任务状态显示
    Button restartLvModeBt;//按键重启
    Button backLvModeMenu;//按键返回菜单

    Move player;//获取玩家实例  判断死亡


    /// <summary>
    /// Shared by Fail and AddGold, so the full-screen video plays once per scene whether the level
    /// is won or lost.
    /// </summary>
    public bool isPlay;
    void Start()
    {
        taskNotice = GameObject.Find("taskNotice").GetComponent<Text>();
        taskStateTextOk = GameObject.Find("taskStateTextOk").GetComponent<Text>();
        taskStateTextFail = GameObject.Find("taskStateTextFail").GetComponent<Text>();
        taskNotice = GameObject.Find("taskNotice").GetComponent<Text>();
        taskOverGetText = GameObject.Find("taskOverGetText").GetComponent<Text>();
        MissionState = GameObject.Find("MissionState").GetComponent<Image>();
        restartLvModeBt = GameObject.Find("restartLvModeBt").GetComponent<Button>();
        backLvModeMenu = GameObject.Find("backLvModeMenu").GetComponent<Button>();

        nowLevelName = PlayerPrefs.GetString("LevelName");

        player = GameObject.FindWithTag("Player").GetComponent<Move>();
    }
    //失败效果
    void Fail()
    {
        // Failure acts only while canDo is still true, so dying after a win changes nothing.
        if (player.isFirstDie)
        {
            if (canDo)
            {
                // Hides the reward text, shows the failure text and panel, and sets
                // AudioListener.volume to 0.
                taskOverGetText.transform.localScale = Vector3.zero;
                taskStateTextFail.transform.localScale = Vector3.one;
                MissionState.transform.localScale = Vector3.one;
                AudioListener.volume = 0;
                if (!isPlay)
                {
                    ADManager.instacne.ShowFullScreanVideo();
                    isPlay = true;
                }
            }
        }
    }
    void AddGold(int var)
    {
        // Uses the same "GameCredits" key that Items adds to on death, so both feed one total.
        int gold = PlayerPrefs.GetInt("GameCredits");
        gold += var;
        PlayerPrefs.SetInt("GameCredits", gold);
        if (!isPlay)
        {
            ADManager.instacne.ShowFullScreanVideo();
            isPlay = true;
        }
    }
    /// <summary>
    /// An empty or unknown LevelName matches no branch, so no goal text is set and nothing
    /// completes.
    /// </summary>
    string nowLevelName = "";
    void Update()
    {
        // Goal text is rewritten every frame, and the first pig kill wins.
        if (nowLevelName == "kpig")
        {
            taskNotice.text = "目标：找到并击杀一只猪！";
            if (killPigAmount >= 1 && canDo)
            {
                taskStateTextOk.transform.localScale = Vector3.one;
                MissionState.transform.localScale = Vector3.one;
                // Pays 20 gold once, because canDo is cleared right after.
                AddGold(20);
                canDo = false;
            }
            // Fail is called every frame and does nothing once the goal is met.
            Fail();
        }
        if (nowLevelName == "kbear")
        {
            taskNotice.text = "目标：找到并击杀一只熊！";
            if (killBearAmount >= 1 && canDo)
            {
                taskStateTextOk.transform.localScale = Vector3.one;
                MissionState.transform.localScale = Vector3.one;
                AddGold(20);
                canDo = false;
            }
            Fail();
        }
        if (nowLevelName == "kdear")
        {
            taskNotice.text = "目标：找到并击杀一只鹿！";
            if (killDearAmount >= 1 && canDo)
            {
                taskStateTextOk.transform.localScale = Vector3.one;
                MissionState.transform.localScale = Vector3.one;
                AddGold(20);
                canDo = false;
            }
            Fail();
        }
        if (nowLevelName == "kbull")
        {
            taskNotice.text = "目标：找到并击杀一头牛！";
            if (killBullAmount >= 1 && canDo)
            {
                taskStateTextOk.transform.localScale = Vector3.one;
                MissionState.transform.localScale = Vector3.one;
                AddGold(20);
                canDo = false;
            }
            Fail();
        }
        if (nowLevelName == "kgoat")
        {
            taskNotice.text = "目标：找到并击杀一头山羊！";
            if (killGoatAmount >= 1 && canDo)
            {
                taskStateTextOk.transform.localScale = Vector3.one;
                MissionState.transform.localScale = Vector3.one;

                AddGold(20);
                canDo = false;
            }
            Fail();
        }
        if (nowLevelName == "kwolf")
        {
            taskNotice.text = "目标：找到并击杀一只狼！";
            if (killWolfAmount >= 1 && canDo)
            {
                taskStateTextOk.transform.localScale = Vector3.one;
                MissionState.transform.localScale = Vector3.one;
                AddGold(20);
                canDo = false;
            }
            Fail();
        }
    }
}
