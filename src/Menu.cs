/*
 * Runs the main menu. Awake wires the six level buttons and the mode and shop buttons, and Start
 * reads four upgrade levels from PlayerPrefs and hides the shop and upgrade panels. Update redraws
 * the level, price and credit labels every frame and eases the skin strip back inside its bounds.
 * Purchase methods send a message through MiliPay.Instance with a callback that adds credits, and
 * the Up methods spend GameCredits to raise one level each. Panels are mostly shown and hidden by
 * setting their scale to one or zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour {
	GameObject shop;
	GameObject LvUp;

	int hpPropertyLv;
	int thirstyPropertyLv;
	int hugPropertyLv;
    int epPropertyLv;

	Text hpLvtext;
    Text thirstyLvtext;
    Text hugLvtext;
    Text epLvtext;
	public Text lviupMoney;

	public Text hpt;
	public Text tht;
	public Text hugt;
	public Text ept;


    public Button OpenMoneyShop;
    public Button CloseMoneyShop;
    public Button LvupGotoShop;
    public Text moneyShopGolds;
    public Text skinShopGolds;
    public GameObject moneyShopUI;
    public Image skinViewBg;
    public GameObject startPos;
    public GameObject lackNotice;
    public GameObject lackNoticePos;
    public GameObject buyOk;

	/// <summary>
	/// Level keys in button order: Awake gives index 0 to lv1 and index 5 to lv6.
	/// </summary>
	private string[] Values = new string[]{ "kpig", "kbear", "kdear", "kbull", "kgoat", "kwolf" };
    private Button startFreeKillBt;
    private Button StartLevelBt;
    private Button CloseLvBgBt;
    private Button closeModeSelectBt;
    private Image levelsSelectIma;
    private Image scrollRect;
    private Image selectLvBg;

    private Button l1Bt;
    private Button l2Bt;
    private Button l3Bt;
    private Button l4Bt;
    private Button l5Bt;
    private Button l6Bt;
    public Text Text;

    /// <summary>
    /// Finds the mode and level-panel controls by name and attaches their click handlers. It then
    /// hides the level list by deactivating it and the mode selector by zero scale.
    /// </summary>
    void GetNeedImas()
    {
        startFreeKillBt= GameObject.Find("freeModeBt").GetComponent<Button>();
        StartLevelBt = GameObject.Find("lvModeBt").GetComponent<Button>();
        CloseLvBgBt = GameObject.Find("CloseLvBgBt").GetComponent<Button>();
        closeModeSelectBt = GameObject.Find("closeModeSelectBt").GetComponent<Button>();
        scrollRect = GameObject.Find("Groups").GetComponent<Image>();
        levelsSelectIma = GameObject.Find("LevelsBg").GetComponent<Image>();
        selectLvBg = GameObject.Find("selectLvBg").GetComponent<Image>();
        
        startFreeKillBt.onClick.AddListener(StartGameFreeKill);
        StartLevelBt.onClick.AddListener(StartGameLevelMode);
        CloseLvBgBt.onClick.AddListener(()=> {
            levelsSelectIma.gameObject.SetActive(false);
        });
        closeModeSelectBt.onClick.AddListener(() => {
            selectLvBg.transform.localScale = Vector3.zero;
            
        });
        levelsSelectIma.gameObject.SetActive(false);
        selectLvBg.transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// Adds a click handler to the button named lv. The handler saves value under LevelName and
    /// loads LoadLvMode, whose loader goes on to the LevelMode scene.
    /// </summary>
    public void GetLvBts(string value,string lv) {

        GameObject.Find(lv).GetComponent<Button>().onClick.AddListener(() =>
        {
            PlayerPrefs.SetString("LevelName", value);
            SceneManager.LoadScene("LoadLvMode");
        });

    }
    /// <summary>
    /// Same as GetLvBts, except the click also sets ADManager.VideoNum to 1 before saving the key.
    /// Awake uses it for lv2 through lv6.
    /// </summary>
    public void GetLvOtherBts(string value, string lv)
    {

        GameObject.Find(lv).GetComponent<Button>().onClick.AddListener(() =>
        {
            ADManager.VideoNum = 1;
            PlayerPrefs.SetString("LevelName", value);
            SceneManager.LoadScene("LoadLvMode");
        });
        

    }

    private void Awake()
    {
        GetLvBts(Values[0], "lv1");
        GetLvOtherBts(Values[1], "lv2");
        GetLvOtherBts(Values[2], "lv3");
        GetLvOtherBts(Values[3], "lv4");
        GetLvOtherBts(Values[4], "lv5");
        GetLvOtherBts(Values[5], "lv6");


        GetNeedImas();
        //菜单购买
        if (MiliPay.Instance.isShowShop!= "0") {
            OpenMoneyShop.transform.localScale = Vector3.one;
            LvupGotoShop.transform.localScale = Vector3.one;
        }
        else {
            OpenMoneyShop.transform.localScale = Vector3.zero;
            LvupGotoShop.transform.localScale = Vector3.zero;
        }
        OpenMoneyShop.onClick.AddListener(delegate () { moneyShopUI.SetActive(true); });
        CloseMoneyShop.onClick.AddListener(delegate () { moneyShopUI.SetActive(false); });
        // This handler uses LvUp and shop, which are assigned only in Start, so it relies on Start
        // having run before the button is clicked.
        LvupGotoShop.onClick.AddListener(delegate () {
            LvUp.GetComponent<RectTransform>().localScale = Vector3.zero;
            shop.GetComponent<RectTransform>().localScale = Vector3.one;
            moneyShopUI.SetActive(true);
        });
    }

    // Use this for initialization
    void Start () {

        // Replaces any inspector value with the object named lackPos; the Up methods check its
        // child count.
        lackNoticePos = GameObject.Find("lackPos");
        // A level that was never saved reads as 0, so every first upgrade costs 10.
        hpPropertyLv = PlayerPrefs.GetInt ("PlayerHpLv");
		thirstyPropertyLv = PlayerPrefs.GetInt ("PlayerThirstyLv");
		hugPropertyLv = PlayerPrefs.GetInt ("PlayerHugLv");
        epPropertyLv = PlayerPrefs.GetInt("PlayerEpLv");

		shop = GameObject.Find ("shop");
		LvUp = GameObject.Find ("LvUpBG");
		LvUp.GetComponent<RectTransform>().localScale = Vector3.zero;
		shop.GetComponent<RectTransform> ().localScale = Vector3.zero;
		hpLvtext = GameObject.Find ("lvhp").GetComponent<Text> ();
		thirstyLvtext = GameObject.Find ("lvthir").GetComponent<Text> ();
		hugLvtext = GameObject.Find ("lvhug").GetComponent<Text> ();
		epLvtext = GameObject.Find ("lvep").GetComponent<Text> ();
		RefeshText ();
        //显示广告
        ShowGiftAndAD();
    }
    public void ShowGiftAndAD() {
        // 疯狂金币
        CN_Manager.ShowNotice(-1);
        // 首页广告
        MiliPay.Instance.u3dToJava_msg("100", null, null);
    }
	// Update is called once per frame
	void Update () {
		// Labels are rebuilt every frame, so credits added by purchase callbacks appear without an
		// explicit refresh.
		RefeshText ();
		lviupMoney.text = MyCredits().ToString ();

        moneyShopGolds.text = MyCredits().ToString();
        skinShopGolds.text = MyCredits().ToString();

        // Pulls the skin strip back when it is dragged past either end: past x=10 it eases toward
        // 0, and past x=-2542 it eases toward -2542, covering 2*deltaTime of the gap each frame.
        if (skinViewBg.rectTransform.localPosition.x>=10)
        {
            skinViewBg.rectTransform.localPosition = Vector3.Lerp(skinViewBg.rectTransform.localPosition, Vector3.zero, 2*Time.deltaTime);
        }
        if (skinViewBg.rectTransform.localPosition.x <= -2542)
        {
            skinViewBg.rectTransform.localPosition = Vector3.Lerp(skinViewBg.rectTransform.localPosition, new Vector3(-2542,0,0), 2 * Time.deltaTime);
        }
    }
    public int MyCredits() {
		return PlayerPrefs.GetInt ("GameCredits");
	}
	/// <summary>
	/// Shows the mode selector by restoring its scale; closeModeSelectBt shrinks it back to zero.
	/// </summary>
	public void StartGame (){
        selectLvBg.transform.localScale = Vector3.one;
    }
    void StartGameLevelMode() {
        levelsSelectIma.gameObject.SetActive(true);
    }
    /// <summary>
    /// SceneManager.LoadScene completes on the next frame, so the full-screen video call below
    /// still runs while this menu is loaded.
    /// </summary>
    void StartGameFreeKill()
    {
        SceneManager.LoadScene("Loading");
        ADManager.instacne.ShowFullScreanVideo();
    }
    public void ExitGame(){
        MiliPay.Instance.u3dToJava_exit();
    }
	public void OnShop(){
		shop.GetComponent<RectTransform> ().localScale = Vector3.one;
	}
	public void CloseShop(){
		shop.GetComponent<RectTransform> ().localScale = Vector3.zero;
	}
	/// <summary>
	/// Sends message "0" or "2", depending on isHeiBao, with SixPaySuccess as the callback, which
	/// adds 100 credits.
	/// </summary>
	public void SixYuan(){

		if (MiliPay.Instance.isHeiBao == "0")
		{
			MiliPay.Instance.u3dToJava_msg("0", new Callback(SixPaySuccess), null);
		}
		else
		{
			MiliPay.Instance.u3dToJava_msg("2", new Callback(SixPaySuccess), null);
		}
	}
	/// <summary>
	/// Same pattern, with message "1" or "2" and TenPaySuccess (200 credits) as the callback.
	/// </summary>
	public void TenYuan(){
		if (MiliPay.Instance.isHeiBao == "0")
		{
			MiliPay.Instance.u3dToJava_msg("1", new Callback(TenPaySuccess), null);
		}
		else
		{
			MiliPay.Instance.u3dToJava_msg("2", new Callback(TenPaySuccess), null);
		}
	}
	/// <summary>
	/// Always sends "2", with TwentyPaySuccess (500 credits) as the callback.
	/// </summary>
	public void TwentyYuan(){
		MiliPay.Instance.u3dToJava_msg("2", new Callback(TwentyPaySuccess), null);


	}

    /// <summary>
    /// Sends message "94" or "2". Its callback adds 2 to the separate FuHuoBi count, not to
    /// GameCredits.
    /// </summary>
    public void FuHuoBi()
    {
        if (MiliPay.Instance.isHeiBao == "0")
        {
            MiliPay.Instance.u3dToJava_msg("94", new Callback(FuHuoBiSuccess), null);
        }
        else
        {
            MiliPay.Instance.u3dToJava_msg("2", new Callback(FuHuoBiSuccess), null);
        }
    }

    public void PropertyRise(){
		LvUp.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
	}
	public void CloseLvUop(){
		LvUp.GetComponent<RectTransform> ().localScale = Vector3.zero;
	}

	/// <summary>
	/// 支付六元和十元回调
	/// </summary>
	private void SixPaySuccess()
	{   
        Instantiate(buyOk);
        // Each credit callback spawns buyOk and then adds a fixed amount to GameCredits: 100 here,
        // 200 in TenPaySuccess and 500 in TwentyPaySuccess.
        int gameCredits = PlayerPrefs.GetInt ("GameCredits");
        gameCredits += 100;
		PlayerPrefs.SetInt ("GameCredits", gameCredits);
	}
	private void TenPaySuccess()
	{
        Instantiate(buyOk);
        int gameCredits = PlayerPrefs.GetInt ("GameCredits");
        gameCredits += 200;
		PlayerPrefs.SetInt ("GameCredits", gameCredits);
	}
	private void TwentyPaySuccess()
	{
        Instantiate(buyOk);
        int gameCredits = PlayerPrefs.GetInt ("GameCredits");
		gameCredits += 500;
		PlayerPrefs.SetInt ("GameCredits", gameCredits);
	}
    private void FuHuoBiSuccess()
    {
        Instantiate(buyOk);
        int gameCredits = PlayerPrefs.GetInt("FuHuoBi");
        gameCredits += 2;
        PlayerPrefs.SetInt("FuHuoBi", gameCredits);
    }

    public void UpHp(){
		int gameCredits = PlayerPrefs.GetInt ("GameCredits");
		// The cost at level lv is 10 + lv*(5 + lv/3), using integer division: level 0 costs 10,
		// level 2 costs 20, level 3 costs 28 and level 6 costs 52. UpThirsty, UpHug, UpEp and
		// RefeshText repeat the same formula, so change all of them together.
		if (gameCredits >= 10+hpPropertyLv*(5+hpPropertyLv/3)) {
			gameCredits -= 10+hpPropertyLv*(5+hpPropertyLv/3);
			PlayerPrefs.SetInt ("GameCredits", gameCredits);
			// The field must rise as well, because RefeshText and the next cost check read it
			// rather than PlayerPrefs.
			hpPropertyLv++;
			PlayerPrefs.SetInt ("PlayerHpLv", hpPropertyLv);
			RefeshText ();
		} else {
            // When credits are short, the level and balance stay unchanged, and the message is
            // requested only while lackNoticePos has no children.
            if(lackNoticePos.transform.childCount<1)
            {
                SkinsManager.instacne.GetMsgPanel();
            }
		}
	}
	/// <summary>
	/// Same flow as UpHp, using PlayerThirstyLv; UpHug and UpEp follow it with their own keys.
	/// </summary>
	public void UpThirsty(){
		int gameCredits = PlayerPrefs.GetInt ("GameCredits");
		if (gameCredits >= 10+thirstyPropertyLv*(5+thirstyPropertyLv/3)) {
			gameCredits -= 10+thirstyPropertyLv*(5+thirstyPropertyLv/3);
			PlayerPrefs.SetInt ("GameCredits", gameCredits);
			thirstyPropertyLv++;
			PlayerPrefs.SetInt ("PlayerThirstyLv", thirstyPropertyLv);
			RefeshText ();
		} else {
            if (lackNoticePos.transform.childCount < 1)
            {
                SkinsManager.instacne.GetMsgPanel();
            }
        }
	}
	public void UpHug(){
		int gameCredits = PlayerPrefs.GetInt ("GameCredits");
		if (gameCredits >= 10+hugPropertyLv*(5+hugPropertyLv/3)) {
			gameCredits -= 10+hugPropertyLv*(5+hugPropertyLv/3);
			PlayerPrefs.SetInt ("GameCredits", gameCredits);
			hugPropertyLv++;
			PlayerPrefs.SetInt ("PlayerHugLv", hugPropertyLv);
			RefeshText ();
		} else {
            if (lackNoticePos.transform.childCount < 1)
            {
                SkinsManager.instacne.GetMsgPanel();
            }
        }
	}
    public void UpEp()
    {
        int gameCredits = PlayerPrefs.GetInt("GameCredits");
        if (gameCredits >= 10 + epPropertyLv * (5 + epPropertyLv / 3))
        {
            gameCredits -= 10 + epPropertyLv * (5 + epPropertyLv / 3);
            PlayerPrefs.SetInt("GameCredits", gameCredits);
            epPropertyLv++;
            PlayerPrefs.SetInt("PlayerEpLv", epPropertyLv);
            RefeshText();
        }
        else
        {
            if (lackNoticePos.transform.childCount < 1)
            {
                SkinsManager.instacne.GetMsgPanel();
            }
        }
    }

	/// <summary>
	/// Each price label shows the cost of the next upgrade at the current level, and each level
	/// label reads like LV.3.
	/// </summary>
	public void RefeshText(){
		hpt.text = (10+hpPropertyLv*(5+hpPropertyLv/3)).ToString();
		hpLvtext.text = "LV."+hpPropertyLv.ToString ();
		tht.text = (10+thirstyPropertyLv*(5+thirstyPropertyLv/3)).ToString ();
		thirstyLvtext.text = "LV."+thirstyPropertyLv.ToString ();
		hugt.text = (10+hugPropertyLv*(5+hugPropertyLv/3)).ToString ();
		hugLvtext.text = "LV."+hugPropertyLv.ToString ();
        ept.text = (10 + epPropertyLv * (5 + epPropertyLv / 3)).ToString();
        epLvtext.text = "LV." + epPropertyLv.ToString();
    }

}
