/*
 * Runs a skin shop. Each buy button is wired to BuySkin, which picks a skin by the clicked
 * GameObject's name. If that skin is not owned, BuySkin charges "GameCredits" in PlayerPrefs,
 * records ownership as "hasBuySkinN" = "true", and stores the selection in "NowSkin" as "s1" to
 * "s10". Update polls those keys every frame to restyle owned buttons and show one of the u1..u10
 * markers. When credits are short, MsgPanel opens and CloseBtn appears 2 s later; CloseButton and
 * GetVideoSucces hide both, and GetVideoSucces also grants 200 credits.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkinsManager : MonoBehaviour
{
    /// <summary>
    /// unusePic1 becomes the normal sprite of an owned button, and unusePic2 becomes its pressed
    /// sprite through ChangeUnusePic.
    /// </summary>
    public Sprite unusePic1;
    public Sprite unusePic2;
    public Sprite sp;
    /// <summary>
    /// BuySkin switches on the clicked GameObject's name, so each of these buttons must be named
    /// buyskin1Button to buyskin10Button; any other name falls to the default case and only logs
    /// "none".
    /// </summary>
    public GameObject skin1bt;
    public GameObject skin2bt;
    public GameObject skin3bt;
    public GameObject skin4bt;
    public GameObject skin5bt;
    public GameObject skin6bt;
    public GameObject skin7bt;
    public GameObject skin8bt;
    public GameObject skin9bt;
    public GameObject skin10bt;
    /// <summary>
    /// Rewritten by BuyCheck with the stored credit total after each deduction.
    /// </summary>
    public Text skinShopShowMoney;
    /// <summary>
    /// Names looked up with GameObject.Find in Start, which finds only active objects, so every
    /// listed button must be active when Start runs.
    /// </summary>
    List<string> btNames;
    public GameObject nowUsePic;
    /// <summary>
    /// Marker k belongs to skin k and to the "NowSkin" value "sk"; USetAct toggles them by
    /// position.
    /// </summary>
    public GameObject u1;
    public GameObject u2;
    public GameObject u3;
    public GameObject u4;
    public GameObject u5;
    public GameObject u6;
    public GameObject u7;
    public GameObject u8;
    public GameObject u9;
    public GameObject u10;

    public GameObject lackNotice;
    /// <summary>
    /// Replaced in Start by the object named "lackPos". Its child count gates the
    /// insufficient-funds panel in BuySkin.
    /// </summary>
    public GameObject lackNoticePos;
    /// <summary>
    /// Assigned in Start, so it refers to the most recently started instance.
    /// </summary>
    public static SkinsManager instacne;

    /// <summary>
    /// Credits required per skin, compared with &gt;= in BuySkin. Skin 3 has no price because its
    /// case selects it without a purchase. Example: with 170 credits, skin 6 (170) can be bought,
    /// leaving 0, while skin 7 (180) opens the message panel.
    /// </summary>
    public int skin1Price = 150;
    public int skin2Price = 180 ;
    public int skin4Price = 300 ;
    public int skin5Price = 160 ;
    public int skin6Price = 170 ;
    public int skin7Price = 180 ;
    public int skin8Price = 190 ;
    public int skin9Price = 200 ;
    public int skin10Price = 200 ;
    /// <summary>
    /// MsgPanel opens on a failed purchase; CloseBtn is revealed 2 s later by CloseSetTrue, so the
    /// panel cannot be closed immediately.
    /// </summary>
    public GameObject MsgPanel;
    public GameObject CloseBtn;
    bool canBuys1;
    /// <summary>
    /// Adds a click listener that passes the button's own GameObject to BuySkin, which reads its
    /// name. Each call adds another listener and does not replace earlier ones.
    /// </summary>
    public void Btn_OnClick(GameObject obj)
    {
        obj.GetComponent<Button>().onClick.
            AddListener(delegate ()
            {
                BuySkin(obj);
            });

            
    }

    private void Start()
    {
        // Set before the button wiring so other scripts can reach this component through the
        // static field once Start has run.
        instacne = this;


        lackNoticePos = GameObject.Find("lackPos");
        Btn_OnClick(skin1bt);
        Btn_OnClick(skin2bt);
        Btn_OnClick(skin3bt);
        Btn_OnClick(skin4bt);
        Btn_OnClick(skin5bt);
        Btn_OnClick(skin6bt);
        Btn_OnClick(skin7bt);
        Btn_OnClick(skin8bt);
        Btn_OnClick(skin9bt);
        Btn_OnClick(skin10bt);

        // Default marker state before the first Update: only u3 is shown. Update replaces it
        // whenever "NowSkin" holds one of "s1" to "s10".
        USetAct(false, false, true, false, false, false, false, false,false,false);

        btNames = new List<string> { "buyskin1Button", "buyskin2Button", "buyskin3Button", "buyskin4Button", "buyskin5Button","buyskin6Button","buyskin7Button","buyskin8Button","buyskin9Button","buyskin10Button" };
        skin3bt.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            Debug.Log("111");
        });
        // Each name is resolved with GameObject.Find and gets its own BuySkin listener.
        foreach (string btName in btNames)
        {
            Debug.Log("btName" + btName);
            GameObject btGo = GameObject.Find(btName);
            Debug.Log("btGo" + btGo);
            Button bt = btGo.GetComponent<Button>();
            Debug.Log("bt" + bt);
            // btGo is declared inside the loop body, so each listener keeps its own button rather
            // than the last one found.
            bt.onClick.AddListener(delegate ()
            {
                BuySkin(btGo);
                Debug.Log("BuySkin");
            });
        }


    }

    // Update is called once per frame
    void Update()
    {
        // Ownership is re-read from PlayerPrefs every frame. A missing key does not equal "true",
        // so that skin keeps its shop styling.
        if (PlayerPrefs.GetString("hasBuySkin1") == "true")
        {
            skin1bt.GetComponent<Image>().sprite = unusePic1;
            skin1bt.GetComponent<Button>().spriteState = ChangeUnusePic();
        }
        if (PlayerPrefs.GetString("hasBuySkin2") == "true")
        {
            skin2bt.GetComponent<Image>().sprite = unusePic1;
            skin2bt.GetComponent<Button>().spriteState = ChangeUnusePic();
        }
        // Skin 3 is styled as owned unconditionally, matching its free case in BuySkin.
        skin3bt.GetComponent<Image>().sprite = unusePic1;
        skin3bt.GetComponent<Button>().spriteState = ChangeUnusePic();
        if (PlayerPrefs.GetString("hasBuySkin4") == "true")
        {
            skin4bt.GetComponent<Image>().sprite = unusePic1;
            skin4bt.GetComponent<Button>().spriteState = ChangeUnusePic();
        }
        if (PlayerPrefs.GetString("hasBuySkin5") == "true")
        {
            skin5bt.GetComponent<Image>().sprite = unusePic1;
            skin5bt.GetComponent<Button>().spriteState = ChangeUnusePic();
        }
        if (PlayerPrefs.GetString("hasBuySkin6") == "true")
        {
            skin6bt.GetComponent<Image>().sprite = unusePic1;
            skin6bt.GetComponent<Button>().spriteState = ChangeUnusePic();
        }
        if (PlayerPrefs.GetString("hasBuySkin7") == "true")
        {
            skin7bt.GetComponent<Image>().sprite = unusePic1;
            skin7bt.GetComponent<Button>().spriteState = ChangeUnusePic();
        }
        if (PlayerPrefs.GetString("hasBuySkin8") == "true")
        {
            skin8bt.GetComponent<Image>().sprite = unusePic1;
            skin8bt.GetComponent<Button>().spriteState = ChangeUnusePic();
        }
        if (PlayerPrefs.GetString("hasBuySkin9") == "true")
        {
            skin9bt.GetComponent<Image>().sprite = unusePic1;
            skin9bt.GetComponent<Button>().spriteState = ChangeUnusePic();
        }
        if (PlayerPrefs.GetString("hasBuySkin10") == "true")
        {
            skin10bt.GetComponent<Image>().sprite = unusePic1;
            skin10bt.GetComponent<Button>().spriteState = ChangeUnusePic();
        }
        // At most one of these checks matches. If "NowSkin" holds none of the ten values, the
        // markers keep whatever state they already had.
        if(PlayerPrefs.GetString("NowSkin") == "s1")
        {
            USetAct(true, false, false, false, false, false, false, false, false, false);
        }
        if (PlayerPrefs.GetString("NowSkin") == "s2")
        {
            USetAct(false, true, false, false, false, false, false, false, false, false);
        }
        if (PlayerPrefs.GetString("NowSkin") == "s3")
        {
            USetAct(false, false, true, false, false, false, false, false, false, false);
        }
        if (PlayerPrefs.GetString("NowSkin") == "s4")
        {
            USetAct(false, false, false, true, false, false, false, false,false,false);
        }
        if (PlayerPrefs.GetString("NowSkin") == "s5")
        {
            USetAct(false, false, false, false, true, false, false, false,false,false);
        }
        if (PlayerPrefs.GetString("NowSkin") == "s6")
        {
            USetAct(false, false, false, false, false, true, false, false, false, false);
        }
        if (PlayerPrefs.GetString("NowSkin") == "s7")
        {
            USetAct(false, false, false, false, false, false, true, false, false, false);
        }
        if (PlayerPrefs.GetString("NowSkin") == "s8")
        {
            USetAct(false, false, false, false, false, false, false, true, false, false);
        }
        if (PlayerPrefs.GetString("NowSkin") == "s9")
        {
            USetAct(false, false, false, false, false, false, false, false, true, false);
        }
        if (PlayerPrefs.GetString("NowSkin") == "s10")
        {
            USetAct(false, false, false, false, false, false, false, false, false, true);


        }
    }
    /// <summary>
    /// Arguments map by position: the k-th flag sets u_k active or inactive. Each call in this file
    /// passes exactly one true.
    /// </summary>
    public void USetAct(bool uOne,bool uTwo,bool uThree,bool uFour,bool uFive,bool uSix, bool uSeven,bool uEight,bool uNine, bool uTen)
    {
        u1.SetActive(uOne);
        u2.SetActive(uTwo);
        u3.SetActive(uThree);
        u4.SetActive(uFour);
        u5.SetActive(uFive);
        u6.SetActive(uSix);
        u7.SetActive(uSeven);
        u8.SetActive(uEight);
        u9.SetActive(uNine);
        u10.SetActive(uTen);
    }

    public void buyskin1Button()
    {
        Debug.LogError("buyskin1Button");
    }

    /// <summary>
    /// Called by name through Invoke 2 s after MsgPanel opens, to reveal the close button.
    /// </summary>
    public void CloseSetTrue()
    {
        CloseBtn.SetActive(true);
    }

    /// <summary>
    /// For a priced skin, BuySkin first checks ownership. If the skin is not owned and credits
    /// cover the price, BuyCheck deducts the price and ownership is saved; otherwise the panel may
    /// open. If the skin is owned at that point, including one just bought, BuySkin restyles the
    /// button and selects it. Example: with 200 credits, clicking skin 2 (180) leaves 20, sets
    /// "hasBuySkin2" and "NowSkin" = "s2". Clicking skin 4 (300) afterwards only opens the panel
    /// and leaves "NowSkin" unchanged.
    /// </summary>
    public void BuySkin(GameObject sender)
    {
        string btName = sender.name;
        switch (btName)
        {
            case "buyskin1Button":

                    
                if (PlayerPrefs.GetString("hasBuySkin1") != "true")
                {
                    // >= lets a purchase use the exact remaining balance, taking credits to 0.
                    if(PlayerPrefs.GetInt("GameCredits") >= skin1Price)
                    {
                        BuyCheck(skin1Price);
                        PlayerPrefs.SetString("hasBuySkin1", "true");
                    }
                    else
                    {
                        // The panel opens only while lackPos has no children. Each click that gets
                        // through schedules another CloseSetTrue.
                        if (lackNoticePos.transform.childCount < 1)
                        {
                            MsgPanel.SetActive(true);
                            Invoke("CloseSetTrue", 2f);
                        }
                    }

                }
                

                // Checked after the purchase attempt so that a successful buy also selects the
                // skin in the same click. A click on an already owned skin skips straight to this
                // step.
                if (PlayerPrefs.GetString("hasBuySkin1") == "true")
                {
                    sender.GetComponent<Image>().sprite = unusePic1;
                    sender.GetComponent<Button>().spriteState = ChangeUnusePic();
                    PlayerPrefs.SetString("NowSkin", "s1");
                }
                
                break;
            case "buyskin2Button":
                Debug.Log("buyskin2Button");
                if (PlayerPrefs.GetString("hasBuySkin2") != "true")
                {
                   
                    if (PlayerPrefs.GetInt("GameCredits") >= skin2Price)
                    {
                        BuyCheck(skin2Price);
                        PlayerPrefs.SetString("hasBuySkin2", "true");
                    }
                    else
                    {
                        if (lackNoticePos.transform.childCount < 1)
                        {
                            MsgPanel.SetActive(true);
                            Invoke("CloseSetTrue", 2f);
                        }
                    }
                }
                if (PlayerPrefs.GetString("hasBuySkin2") == "true")
                {
                    sender.GetComponent<Image>().sprite = unusePic1;
                    sender.GetComponent<Button>().spriteState = ChangeUnusePic();
                    PlayerPrefs.SetString("NowSkin", "s2");
                }
                
                break;
            // Skin 3 needs no purchase: clicking it always restyles the button and selects "s3".
            case "buyskin3Button":
                    
                sender.GetComponent<Image>().sprite = unusePic1;
                    sender.GetComponent<Button>().spriteState = ChangeUnusePic();
                PlayerPrefs.SetString("NowSkin", "s3");
                break;
            case "buyskin4Button":
                Debug.Log("buyskin4Button");
                if (PlayerPrefs.GetString("hasBuySkin4") != "true")
                {
                    if(PlayerPrefs.GetInt("GameCredits") >= skin4Price)
                    {
                        BuyCheck(skin4Price);
                        PlayerPrefs.SetString("hasBuySkin4", "true");

                    }
                    else
                    {
                        if (lackNoticePos.transform.childCount < 1)
                        {
                            MsgPanel.SetActive(true);
                            Invoke("CloseSetTrue", 2f);
                        }
                    }
                }
                if (PlayerPrefs.GetString("hasBuySkin4") == "true")
                {
                    sender.GetComponent<Image>().sprite = unusePic1;
                    sender.GetComponent<Button>().spriteState = ChangeUnusePic();
                    PlayerPrefs.SetString("NowSkin", "s4");
                }
                
                break;
            case "buyskin5Button":
                Debug.Log("buyskin5Button");
                if (PlayerPrefs.GetString("hasBuySkin5") != "true")
                {
                    if(PlayerPrefs.GetInt("GameCredits") >= skin5Price)
                    {
                        BuyCheck(skin5Price);
                        PlayerPrefs.SetString("hasBuySkin5", "true");
                    }
                    else
                    {
                        if (lackNoticePos.transform.childCount < 1)
                        {
                            MsgPanel.SetActive(true);
                            Invoke("CloseSetTrue", 2f);
                        }
                    }
                }
                if (PlayerPrefs.GetString("hasBuySkin5") == "true")
                {
                    sender.GetComponent<Image>().sprite = unusePic1;
                    sender.GetComponent<Button>().spriteState = ChangeUnusePic();
                    PlayerPrefs.SetString("NowSkin", "s5");
                }
                
                break;
            case "buyskin6Button":
                Debug.Log("buyskin6Button");
                if (PlayerPrefs.GetString("hasBuySkin6") != "true")
                {
                    if (PlayerPrefs.GetInt("GameCredits") >= skin6Price)
                    {
                        BuyCheck(skin6Price);
                        PlayerPrefs.SetString("hasBuySkin6", "true");
                    }
                    else
                    {
                        if (lackNoticePos.transform.childCount < 1)
                        {
                            MsgPanel.SetActive(true);
                            Invoke("CloseSetTrue", 2f);
                        }
                    }
                }
                if (PlayerPrefs.GetString("hasBuySkin6") == "true")
                {
                    sender.GetComponent<Image>().sprite = unusePic1;
                    sender.GetComponent<Button>().spriteState = ChangeUnusePic();
                    PlayerPrefs.SetString("NowSkin", "s6");
                }
               
                break;
            case "buyskin7Button":

                if (PlayerPrefs.GetString("hasBuySkin7") != "true")
                {
                    if (PlayerPrefs.GetInt("GameCredits") >= skin7Price)
                    {
                        BuyCheck(skin7Price);
                        PlayerPrefs.SetString("hasBuySkin7", "true");
                    }
                    else
                    {
                        if (lackNoticePos.transform.childCount < 1)
                        {
                            MsgPanel.SetActive(true);
                            Invoke("CloseSetTrue", 2f);
                        }
                    }
                }

                if (PlayerPrefs.GetString("hasBuySkin7") == "true")
                {
                    sender.GetComponent<Image>().sprite = unusePic1;
                    sender.GetComponent<Button>().spriteState = ChangeUnusePic();
                    PlayerPrefs.SetString("NowSkin", "s7");
                }

                break;
            case "buyskin8Button":

                if (PlayerPrefs.GetString("hasBuySkin8") != "true")
                {
                    if (PlayerPrefs.GetInt("GameCredits") >= skin8Price)
                    {
                        BuyCheck(skin8Price);
                        PlayerPrefs.SetString("hasBuySkin8", "true");
                    }
                    else
                    {
                        if (lackNoticePos.transform.childCount < 1)
                        {
                            MsgPanel.SetActive(true);
                            Invoke("CloseSetTrue", 2f);
                        }
                    }
                }

                if (PlayerPrefs.GetString("hasBuySkin8") == "true")
                {
                    sender.GetComponent<Image>().sprite = unusePic1;
                    sender.GetComponent<Button>().spriteState = ChangeUnusePic();
                    PlayerPrefs.SetString("NowSkin", "s8");
                }

                break;
            case "buyskin9Button":

                if (PlayerPrefs.GetString("hasBuySkin9") != "true")
                {
                    if (PlayerPrefs.GetInt("GameCredits") >= skin9Price)
                    {
                        BuyCheck(skin9Price);
                        PlayerPrefs.SetString("hasBuySkin9", "true");
                    }
                    else
                    {
                        if (lackNoticePos.transform.childCount < 1)
                        {
                            MsgPanel.SetActive(true);
                            Invoke("CloseSetTrue", 2f);
                        }
                    }
                }

                if (PlayerPrefs.GetString("hasBuySkin9") == "true")
                {
                    sender.GetComponent<Image>().sprite = unusePic1;
                    sender.GetComponent<Button>().spriteState = ChangeUnusePic();
                    PlayerPrefs.SetString("NowSkin", "s9");
                }

                break;
            case "buyskin10Button":

                if (PlayerPrefs.GetString("hasBuySkin10") != "true")
                {
                    if (PlayerPrefs.GetInt("GameCredits") >= skin10Price)
                    {
                        BuyCheck(skin10Price);
                        PlayerPrefs.SetString("hasBuySkin10", "true");
                    }
                    else
                    {
                        if (lackNoticePos.transform.childCount < 1)
                        {
                            MsgPanel.SetActive(true);
                            Invoke("CloseSetTrue", 2f);
                        }
                    }
                }

                if (PlayerPrefs.GetString("hasBuySkin10") == "true")
                {
                    sender.GetComponent<Image>().sprite = unusePic1;
                    sender.GetComponent<Button>().spriteState = ChangeUnusePic();
                    PlayerPrefs.SetString("NowSkin", "s10");
                }

                break;
            // Reached for any sender whose name matches none of the ten buttons; nothing is
            // charged or selected.
            default:
                Debug.Log("none");
                break;
        }
    }
    
    /// <summary>
    /// Opens the panel the same way as a failed purchase, but without the lackPos child-count
    /// check.
    /// </summary>
    public void GetMsgPanel()
    {
        MsgPanel.SetActive(true);
        Invoke("CloseSetTrue", 2f);
    }
    /// <summary>
    /// Hides both the panel and its close button, so the next opening again waits 2 s for CloseBtn.
    /// </summary>
    public void CloseButton()
    {
        MsgPanel.SetActive(false);
        CloseBtn.SetActive(false);
    }

    /// <summary>
    /// Resets the static VideoNum on ADManager to 0.
    /// </summary>
    public void GetVideoButton()
    {
        ADManager.VideoNum = 0;
    }

    /// <summary>
    /// Adds 200 to the stored credits and closes the panel; for example, 20 becomes 220.
    /// skinShopShowMoney is not rewritten here.
    /// </summary>
    public void GetVideoSucces()
    {
        int gameCredits = PlayerPrefs.GetInt("GameCredits");
        gameCredits+= 200;
        PlayerPrefs.SetInt("GameCredits", gameCredits);
        MsgPanel.SetActive(false);
        CloseBtn.SetActive(false);
    }


    /// <summary>
    /// Deducts without any lower-bound check of its own; every caller in BuySkin compares credits
    /// with the price first. Example: 200 - 180 stores 20 and shows "20".
    /// </summary>
    void BuyCheck(int price)
    {
        int gameCredits = PlayerPrefs.GetInt("GameCredits");
        gameCredits -= price;
        PlayerPrefs.SetInt("GameCredits", gameCredits);
        skinShopShowMoney.text = PlayerPrefs.GetInt("GameCredits").ToString();
    }
    /// <summary>
    /// Builds a new SpriteState with only pressedSprite set, so assigning it also clears the
    /// button's highlighted, selected and disabled sprites.
    /// </summary>
    SpriteState ChangeUnusePic()
    {

        SpriteState st = new SpriteState();

        st.pressedSprite = unusePic2;
        
        return st;
    }
}
