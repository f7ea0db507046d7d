/*
 * Tracks player level, experience and credits. Start reads level and experience from PlayerPrefs
 * and fills the level label and experience slider. LevelUp adds experience, applies any number of
 * level-ups and saves. Update refreshes the slider and, once the player's Move reports death,
 * converts the level into credits and resets saved progress.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Items : MonoBehaviour
{
    public int lv;//等级
    public int exp;//经验
    public int lvUpNeedExp;//等级提升所需要的经验值

    public int PlayerCredits;


    private Text lvText;
    private Slider expbar;
    private Move player;
    public Text credittxt;
    void Start()
    {
        // Experience needed per level is 20 + 5 × level, e.g. 35 at level 3.
        lvUpNeedExp = 20 + PlayerPrefs.GetInt("PlayerLevel") * 5;
        lvText = GameObject.Find("lvtext").GetComponent<Text>();
        expbar = GameObject.Find("exp").GetComponent<Slider>();
        lv = PlayerPrefs.GetInt("PlayerLevel");
        exp = PlayerPrefs.GetInt("PlayerExp");
        // The tiny addition keeps the divisor from being zero.
        expbar.value = (float)exp / (float)((float)lvUpNeedExp +0.0001f);
        //初始化lv
        lvText.text = "LV." + PlayerPrefs.GetInt("PlayerLevel");

    }
    bool canAddCredits = true;
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Move>();
        expbar.value = (float)exp / (((float)lvUpNeedExp) + 0.0001f);
        GameOverAddCredit();
    }
    /// <summary>
    /// 玩家升级
    /// </summary>
    /// <param name="addexp">数值  动物应有经验值</param>
    public void LevelUp(int addexp)
    {
        //升级逻辑
        exp += addexp;
        lvUpNeedExp = 20 + lv * 5;
        // Loops so one large award can raise several levels. At level 0 with 0 exp, adding 50
        // gives level 1 with 30 left, then level 2 with 5 left, now needing 30.
        while (exp >= lvUpNeedExp)
        {
            lv++;
            lvText.text = "LV." + lv;
            exp -= lvUpNeedExp;
            lvUpNeedExp =20 + lv * 5;
        }
        PlayerPrefs.SetInt("PlayerLevel", lv);
        PlayerPrefs.SetInt("PlayerExp", exp);
    }

    public void GameOverAddCredit()
    {
        //死亡后增加豆豆  作为总和  放到存储中
        if (player.isDie)
        {
            if (canAddCredits)
            {
                {
                    int credits = PlayerPrefs.GetInt("GameCredits");
                    // Credits earned are lv × (0.8 + lv / 4), truncated, so level 4 gives 4 × 1.8
                    // = 7.2, which becomes 7. The label shows this amount before the saved total
                    // is added.
                    PlayerCredits += (int)(lv  * (0.8f + (lv / 4f)));
                    credittxt.text = "" + PlayerCredits;
                    PlayerCredits += credits;
                    PlayerPrefs.SetInt("GameCredits", PlayerCredits);
                    // Death wipes the saved level and experience, so the next run starts at level
                    // 0.
                    PlayerPrefs.SetInt("PlayerLevel", 0);
                    PlayerPrefs.SetInt("PlayerExp", 0);
                    credittxt.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                }
            }
            // Clearing canAddCredits makes the award happen once per death.
            canAddCredits = false;
        }
    }




    public void BackToMenu()
    {
        //回到主菜单
        if (player.isFirstDie)
        {
            player.isDie = true;
        }
        SceneManager.LoadScene("Menu");

    }

    public void ReStart()
    {
        if (player.isFirstDie)
        {
            player.isDie = true;
        }
        SceneManager.LoadScene("GameScene");
    }
}
