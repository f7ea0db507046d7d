/*
 * Tests the hunting game's Menu and SkinsManager: mode selection and scene loads, the four stat
 * upgrades, the money shop's billing calls and skin purchases. BuildMenu lays out every button,
 * text and panel the components find by name, fills their inspector fields and runs a frame.
 * MiliPay and CN_Manager record the codes, notices and exit requests they receive, and credits are
 * read back from the GameCredits key.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 3 to 6: the Menu scene of the hunting game.</summary>
public class MenuTests : SceneTest
{
    /// <summary>
    /// Set by BuildMenu for later asserts; a rebuild after Engine.Reset replaces both.
    /// </summary>
    SkinsManager skins;
    GameObject levelsBg;

    Menu BuildMenu()
    {
        Engine.ActiveScene = "Menu";
        foreach (var name in new[] { "lv1", "lv2", "lv3", "lv4", "lv5", "lv6", "freeModeBt", "lvModeBt", "CloseLvBgBt", "closeModeSelectBt" })
            Add<Button>(name);
        foreach (var name in new[] { "Groups", "LevelsBg", "selectLvBg" }) Add<Image>(name);
        foreach (var name in new[] { "lackPos", "shop", "LvUpBG" }) Obj(name);
        foreach (var name in new[] { "lvhp", "lvthir", "lvhug", "lvep" }) Add<Text>(name);
        levelsBg = GameObject.Find("LevelsBg");
        skins = Fill(Add<SkinsManager>("SkinsManager"));
        // The ten skin buttons are renamed so Click can find them, and each gets a Button and an
        // Image.
        for (int i = 1; i <= 10; i++)
        {
            var bt = (GameObject)typeof(SkinsManager).GetField("skin" + i + "bt").GetValue(skins);
            bt.name = "buyskin" + i + "Button";
            bt.AddComponent<Button>();
            bt.AddComponent<Image>();
        }
        skins.MsgPanel.SetActive(false);
        skins.CloseBtn.SetActive(false);
        var menu = Add<Menu>("Menu");
        menu.buyOk = Engine.Prefab(Obj("buyOk"));
        Fill(menu).moneyShopUI.SetActive(false);
        Run(0.1f);
        return menu;
    }

    static int Credits => PlayerPrefs.GetInt("GameCredits");

    [Fact]
    public void Modes_open_their_panels_and_load_their_scenes()
    {
        var menu = BuildMenu();
        var modes = GameObject.Find("selectLvBg").transform;
        Assert.Equal(Vector3.zero, modes.localScale);
        Assert.False(levelsBg.activeSelf);
        menu.StartGame();
        Assert.Equal(Vector3.one, modes.localScale);
        Click("closeModeSelectBt");
        Assert.Equal(Vector3.zero, modes.localScale);
        Click("lvModeBt");
        Assert.True(levelsBg.activeSelf);
        Click("CloseLvBgBt");
        Assert.False(levelsBg.activeSelf);

        // Each level button stores its kill goal. VideoNum is 0 after the first click and 1 after
        // every later one, and a frame later LoadLvMode is active.
        var goals = new[] { "kpig", "kbear", "kdear", "kbull", "kgoat", "kwolf" };
        for (int i = 0; i < 6; i++)
        {
            Click("lv" + (i + 1));
            Assert.Equal(goals[i], PlayerPrefs.GetString("LevelName"));
            Assert.Equal(i == 0 ? 0 : 1, ADManager.VideoNum);
        }
        Run(0.1f);
        Assert.Equal("LoadLvMode", Scene);

        Engine.Reset();
        BuildMenu();
        // Free mode loads Loading and requests one full-screen video.
        Click("freeModeBt");
        Run(0.1f);
        Assert.Equal("Loading", Scene);
        Assert.Equal(1, ADManager.instacne.FullScreenVideos);
    }

    static string[] Levels => new[] { "PlayerHpLv", "PlayerThirstyLv", "PlayerHugLv", "PlayerEpLv" }.Select(k => PlayerPrefs.GetInt(k).ToString()).ToArray();
    static string[] Texts(params string[] names) => names.Select(n => GameObject.Find(n).GetComponent<Text>().text).ToArray();

    [Fact]
    public void Upgrades_charge_their_price_and_raise_their_level_or_open_the_message_panel()
    {
        // Each price is 10 + level * (5 + level / 3), so level 0 costs 10. Four upgrades take 40
        // of 45, leaving 5, and raise each level to 1 and each price to 15. A fifth at 15 is
        // refused and opens the message panel.
        PlayerPrefs.SetInt("GameCredits", 45);
        var menu = BuildMenu();
        menu.UpHp();
        menu.UpThirsty();
        menu.UpHug();
        menu.UpEp();
        Assert.Equal(5, Credits);
        Assert.Equal(new[] { "1", "1", "1", "1" }, Levels);
        Assert.Equal(new[] { "15", "15", "15", "15" }, Texts("hpt", "tht", "hugt", "ept"));
        Assert.Equal(new[] { "LV.1", "LV.1", "LV.1", "LV.1" }, Texts("lvhp", "lvthir", "lvhug", "lvep"));
        Assert.False(skins.MsgPanel.activeSelf);
        menu.UpEp();
        Assert.Equal(5, Credits);
        Assert.Equal("1", Levels[3]);
        Assert.True(skins.MsgPanel.activeSelf);
    }

    [Fact]
    public void Upgrade_price_past_level_3_and_no_message_while_lackPos_holds_a_notice()
    {
        // At level 4 each price is 10 + 4 * (5 + 1) = 34, so 136 buys exactly four. Level 5 then
        // costs 10 + 5 * (5 + 1) = 40.
        foreach (var key in new[] { "PlayerHpLv", "PlayerThirstyLv", "PlayerHugLv", "PlayerEpLv" }) PlayerPrefs.SetInt(key, 4);
        PlayerPrefs.SetInt("GameCredits", 4 * 34);
        var menu = BuildMenu();
        // 10 + 4 * (5 + 4 / 3)
        Assert.Equal(new[] { "34", "34", "34", "34" }, Texts("hpt", "tht", "hugt", "ept"));
        menu.UpHp();
        menu.UpThirsty();
        menu.UpHug();
        menu.UpEp();
        Assert.Equal(0, Credits);
        Assert.Equal(new[] { "5", "5", "5", "5" }, Levels);
        Assert.Equal(new[] { "40", "40", "40", "40" }, Texts("hpt", "tht", "hugt", "ept"));
        // While lackPos holds a child, a refused upgrade opens no message panel.
        Obj("notice", null, GameObject.Find("lackPos"));
        menu.UpHp();
        Assert.False(skins.MsgPanel.activeSelf);
    }

    [Fact]
    public void Money_shop_asks_billing_and_adds_only_when_paid()
    {
        var menu = BuildMenu();
        // With the shop shown, the open button is at full scale and one notice of -1 is sent at
        // start.
        Assert.Equal(Vector3.one, menu.OpenMoneyShop.transform.localScale);
        Assert.Equal(new[] { -1 }, CN_Manager.Notices);
        // Until payment answers as paid, the four purchases only pass codes to billing and add no
        // credits or FuHuoBi.
        menu.SixYuan();
        menu.TenYuan();
        menu.TwentyYuan();
        menu.FuHuoBi();
        Assert.Equal(new[] { "100", "0", "1", "2", "94" }, MiliPay.Instance.Codes);
        Assert.Equal(0, Credits + PlayerPrefs.GetInt("FuHuoBi"));

        // Once paid, the packs add 100, 200 and 500, FuHuoBi adds 2 and a buyOk clone appears.
        MiliPay.Instance.AnswerPaidForTest();
        menu.SixYuan();
        Assert.Equal(100, Credits);
        menu.TenYuan();
        Assert.Equal(300, Credits);
        menu.TwentyYuan();
        Assert.Equal(800, Credits);
        menu.FuHuoBi();
        Assert.Equal(2, PlayerPrefs.GetInt("FuHuoBi"));
        Assert.NotNull(GameObject.Find("buyOk(Clone)"));

        menu.OpenMoneyShop.onClick.Invoke();
        Assert.True(menu.moneyShopUI.activeSelf);
        menu.CloseMoneyShop.onClick.Invoke();
        Assert.False(menu.moneyShopUI.activeSelf);
        menu.ExitGame();
        Assert.Equal(1, MiliPay.Instance.ExitRequests);

        Engine.Reset();
        // isShowShop is set before the menu is built, so both shop buttons start at zero scale.
        MiliPay.Instance.isShowShop = "0";
        menu = BuildMenu();
        Assert.Equal(Vector3.zero, menu.OpenMoneyShop.transform.localScale);
        Assert.Equal(Vector3.zero, menu.LvupGotoShop.transform.localScale);
    }

    [Fact]
    public void Skins_are_bought_once_equipped_and_worn()
    {
        PlayerPrefs.SetInt("GameCredits", 200);
        BuildMenu();
        // Skin 1 costs 150 (200 - 150 = 50) and is equipped. Skin 3 is equipped with no charge,
        // and skin 1 is re-equipped for free.
        Click("buyskin1Button");
        Assert.Equal(50, Credits);
        Assert.Equal("true", PlayerPrefs.GetString("hasBuySkin1"));
        Assert.Equal("s1", PlayerPrefs.GetString("NowSkin"));
        Click("buyskin3Button");
        Assert.Equal("s3", PlayerPrefs.GetString("NowSkin"));
        Click("buyskin1Button");
        Assert.Equal(50, Credits);
        Assert.Equal("s1", PlayerPrefs.GetString("NowSkin"));

        // Skin 2 with 50 credits is refused and opens the message panel, whose close button
        // appears only between 1.9 and 2.1 s.
        Click("buyskin2Button");
        Assert.Equal(50, Credits);
        Assert.Equal("s1", PlayerPrefs.GetString("NowSkin"));
        Assert.True(skins.MsgPanel.activeSelf);
        Run(1.9f);
        Assert.False(skins.CloseBtn.activeSelf);
        Run(0.2f);
        Assert.True(skins.CloseBtn.activeSelf);
        Assert.True(skins.u1.activeSelf && !skins.u3.activeSelf);

        // A finished reward video adds 200 credits and closes the panel.
        skins.GetVideoSucces();
        Assert.Equal(250, Credits);
        Assert.False(skins.MsgPanel.activeSelf);

        // ChangeSkin puts the material matching NowSkin, here s1, on the renderer.
        var look = Fill(Add<SkinnedMeshRenderer>("player").gameObject.AddComponent<ChangeSkin>());
        Run(0.1f);
        Assert.Same(look.s1, look.GetComponent<SkinnedMeshRenderer>().material);
    }
}
