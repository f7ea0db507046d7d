/*
 * Drives the city game's menu components through the test engine. Each test builds the objects a
 * scene would hold, sets a start state, calls handlers by button name through OnButton, advances
 * 0.1 s frames with Run, and checks which panels are active. It also checks what reached the
 * engine's activity log, PlayerPrefs and StaticClass. CityMenu is the shared setup for the two
 * MenuSceneHandler tests. The character and level tests build their own handlers, so each test
 * reads as a row of user actions followed by the state they should leave.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 7 to 9: the Menu scene of the city game.</summary>
public class CityMenuTests : SceneTest
{
    /// <summary>
    /// Builds a MenuSceneHandler whose inspector fields are filled by Fill. It then adds the
    /// components the handler reads from those objects: AudioSources on the handler, the character
    /// screen and the tagged main camera, and a Slider on each slider object. One frame runs before
    /// returning, so start-up work is done before the test acts.
    /// </summary>
    MenuSceneHandler CityMenu()
    {
        Engine.ActiveScene = "Menu";
        Add<AudioSource>("Main Camera", "MainCamera");
        var menu = Fill(Add<AudioSource>("MenuSceneHandler").gameObject.AddComponent<MenuSceneHandler>());
        menu.characterScreen.AddComponent<AudioSource>();
        menu.sensitivitySlider.AddComponent<Slider>();
        menu.musicSlider.AddComponent<Slider>();
        // Fill creates every object active, so all secondary screens are hidden here to leave only
        // the main menu showing. The Back key test relies on that state: Escape on the bare main
        // menu must open the exit screen.
        foreach (var go in new[] { menu.exitScreen, menu.levelScreen, menu.loading, menu.settings, menu.characterScreen, menu.controlGuide, menu.WatchVideo })
            go.SetActive(false);
        Run(0.1f);
        return menu;
    }

    [Fact]
    public void Main_menu_buttons_open_their_screens_sliders_set_the_volumes()
    {
        var menu = CityMenu();
        // Play must show both the character screen and WatchVideo and hide the main menu.
        menu.OnButton("Play");
        Assert.True(menu.characterScreen.activeSelf && menu.WatchVideo.activeSelf);
        Assert.False(menu.mainMenu.activeSelf);
        menu.OnButton("Settings");
        Assert.True(menu.settings.activeSelf);
        menu.OnButton("Cross");
        Assert.False(menu.settings.activeSelf);
        menu.OnButton("Kefu");
        menu.OnButton("Exit");
        // Play, Settings and Cross each log one Move, then Kefu and Exit log Kefu and Quit. The
        // log is compared whole and in call order.
        Assert.Equal(new[] { "Move", "Move", "Move", "Kefu", "Quit" }, Engine.ActivityCalls);
        // Screens are shown directly with SetActive, so each back, next or OK button is tested
        // from its own start state.
        menu.exitScreen.SetActive(true);
        menu.OnButton("No");
        Assert.False(menu.exitScreen.activeSelf);
        menu.levelScreen.SetActive(true);
        menu.OnButton("LevelBack");
        Assert.True(menu.characterScreen.activeSelf && menu.characterPreview.activeSelf);
        Assert.False(menu.levelScreen.activeSelf);
        menu.levelScreen.SetActive(true);
        menu.OnButton("LevelNext");
        Assert.True(menu.loading.activeSelf);
        Assert.False(menu.levelScreen.activeSelf);
        menu.OnButton("ControlGuide");
        Assert.True(menu.controlGuide.activeSelf);
        menu.OnButton("ControlGuideOK");
        Assert.False(menu.controlGuide.activeSelf);

        // The music value 0.2 must reach StaticClass.music and the volume of all three
        // AudioSources added in CityMenu. The 0.9 goes only to StaticClass.sensitivity.
        menu.musicSlider.GetComponent<Slider>().value = 0.2f;
        menu.sensitivitySlider.GetComponent<Slider>().value = 0.9f;
        Run(0.1f);
        Assert.Equal((0.2f, 0.9f), (StaticClass.music, StaticClass.sensitivity));
        Assert.All(new[] { menu.gameObject, menu.characterScreen, GameObject.FindWithTag("MainCamera") },
            go => Assert.Equal(0.2f, go.GetComponent<AudioSource>().volume));
        // Reset puts both sliders back to 0.5 whatever they held.
        menu.OnButton("Reset");
        Assert.Equal(0.5f, menu.musicSlider.GetComponent<Slider>().value);
        Assert.Equal(0.5f, menu.sensitivitySlider.GetComponent<Slider>().value);

        // LevelNext left loading active, so it is hidden first. Without this, the check that
        // OnLevelButton shows it would pass anyway.
        menu.loading.SetActive(false);
        menu.OnLevelButton(7);
        Assert.Equal(7, StaticClass.levelIndex);
        Assert.True(menu.loading.activeSelf);

        // The prefix check pins the encoding of the subject slash as %2F and of spaces as %20. The
        // no-plus check rejects form-style space encoding anywhere in the link.
        menu.EmailUs();
        Assert.StartsWith("mailto:feedback@studio.example?subject=FEEDBACK%2FSUGGESTION&body=Please%20Enter%20your", Engine.OpenedURL);
        Assert.DoesNotContain("+", Engine.OpenedURL);
    }

    [Fact]
    public void Back_key_closes_the_open_screen()
    {
        var menu = CityMenu();
        Assert.False(menu.exitScreen.activeSelf);
        // With only the main menu showing, Escape opens the exit screen.
        Engine.PressKey(KeyCode.Escape);
        Run(0.1f);
        Assert.True(menu.exitScreen.activeSelf);

        // With the character screen open instead, Escape returns to the main menu and hides the
        // character screen.
        menu.mainMenu.SetActive(false);
        menu.characterScreen.SetActive(true);
        Engine.PressKey(KeyCode.Escape);
        Run(0.1f);
        Assert.True(menu.mainMenu.activeSelf);
        Assert.False(menu.characterScreen.activeSelf);

        // From the level screen, Escape steps back to the character screen and its preview, not to
        // the main menu.
        menu.mainMenu.SetActive(false);
        menu.levelScreen.SetActive(true);
        Engine.PressKey(KeyCode.Escape);
        Run(0.1f);
        Assert.False(menu.levelScreen.activeSelf);
        Assert.True(menu.characterScreen.activeSelf && menu.characterPreview.activeSelf);
    }

    [Fact]
    public void Characters_toggle_cost_500_once_and_go_on_to_the_levels()
    {
        Engine.ActiveScene = "Menu";
        // The selection handler is built alone. It gets two characters of which only the first is
        // shown, with the next button hidden.
        var select = Fill(Add<AudioSource>("Characters").gameObject.AddComponent<CharacterSelectionHandler>());
        select.characters = Objs("character", 2);
        select.characters[1].SetActive(false);
        select.coins.AddComponent<Text>();
        select.mainMenu.AddComponent<AudioSource>();
        select.nextButton.SetActive(false);
        // 499 is one coin short of the 500 price, so the first buy must fail.
        PlayerPrefs.SetInt("CurrentCash", 499);
        Run(0.1f);
        // After start the first character counts as usable, so next is shown; the coins text shows
        // the stored cash.
        Assert.True(select.nextButton.activeSelf && select.lookMai.activeSelf);
        Assert.Equal("499", select.coins.GetComponent<Text>().text);

        // Moving to the second, unbought character hides next. A buy with 499 leaves cash
        // unchanged and Chara123 at 0.
        select.OnButton("NextCharacter");
        Assert.Equal(new[] { false, true }, select.characters.Select(c => c.activeSelf));
        Assert.False(select.nextButton.activeSelf);
        select.OnBuy();
        Assert.Equal((499, 0), (PlayerPrefs.GetInt("CurrentCash"), PlayerPrefs.GetInt("Chara123")));
        Assert.False(select.nextButton.activeSelf);
        select.OnButton("PreviousCharacter");
        Assert.Equal(new[] { true, false }, select.characters.Select(c => c.activeSelf));
        Assert.True(select.nextButton.activeSelf);

        // With 730 coins, PreviousCharacter from the first character wraps to the second. Buying
        // it takes 500 (730 - 500 = 230), stores 1 under Chara123 and shows next, with neither the
        // properties panel nor the low-coins notice shown.
        PlayerPrefs.SetInt("CurrentCash", 730);
        select.OnButton("PreviousCharacter");
        select.OnBuy();
        Assert.Equal((230, 1), (PlayerPrefs.GetInt("CurrentCash"), PlayerPrefs.GetInt("Chara123")));
        Assert.True(select.nextButton.activeSelf);
        Assert.False(select.characterProperties.activeSelf || select.lowCoins.activeSelf);

        // Next stores the shown character as a 1-based index, 2 for the second. It opens the level
        // screen, hides the preview and the selection object, and logs one Move.
        select.OnButton("Next");
        Assert.Equal(2, StaticClass.characterIndex);
        Assert.True(select.levelScreen.activeSelf);
        Assert.False(select.characterPreview.activeSelf || select.gameObject.activeSelf);
        Assert.Equal(new[] { "Move" }, Engine.ActivityCalls);
        // Re-enabling the selection shows the first character again, and Next then stores 1. The
        // lu key stays 0.
        select.gameObject.SetActive(true);
        Assert.Equal(new[] { true, false }, select.characters.Select(c => c.activeSelf));
        Assert.Equal(0, PlayerPrefs.GetInt("lu"));
        select.OnButton("Next");
        Assert.Equal(1, StaticClass.characterIndex);

        select.gameObject.SetActive(true);
        select.mainMenu.SetActive(false);
        // Back shows the main menu and hides the selection object.
        select.OnButton("Back");
        Assert.True(select.mainMenu.activeSelf);
        Assert.False(select.gameObject.activeSelf);
    }

    [Fact]
    public void Level_select_hides_the_locks_of_the_unlocked_levels()
    {
        // With three levels unlocked, each level's second child, the lock, is active only for
        // indexes 3 to 9. Levels get two children each, so GetChild(1) exists.
        PlayerPrefs.SetInt("LevelsUnlocked", 3);
        var select = Add<LevelSelectionHandler>("LevelScreen");
        select.levels = Objs("level", 10, 2);
        Run(0.1f);
        Assert.Equal(Enumerable.Range(0, 10).Select(i => i >= 3), select.levels.Select(l => l.transform.GetChild(1).gameObject.activeSelf));
    }
}
