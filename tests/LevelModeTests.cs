/*
 * Checks LevelModeTarget, the kill-mission tracker of LevelMode, and LvFinal in a scene built by
 * Hunt plus the mission texts, state image and buttons, found by name. The mission comes from the
 * LevelName key stored before the scene is built. Each test adds AnimalDieLogic to the animals
 * whose kills it expects to count. Panels are shown and hidden through their scale, so checks
 * compare localScale against zero or one.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 22: kill missions in LevelMode.</summary>
public class LevelModeTests : SceneTest
{
    /// <summary>
    /// LevelName is stored before LevelModeTarget is added. Texts and the state image start at zero
    /// scale, so showing one is detectable.
    /// </summary>
    LevelModeTarget Mission(string levelName)
    {
        PlayerPrefs.SetString("LevelName", levelName);
        Hunt("LevelMode");
        foreach (var name in new[] { "taskNotice", "taskStateTextOk", "taskStateTextFail", "taskOverGetText" })
            Add<Text>(name).transform.localScale = Vector3.zero;
        Add<Image>("MissionState").transform.localScale = Vector3.zero;
        Add<Button>("restartLvModeBt");
        Add<Button>("backLvModeMenu");
        return Add<LevelModeTarget>("LevelModeTarget");
    }

    static Vector3 Scale(string name) => GameObject.Find(name).transform.localScale;

    [Fact]
    public void Killing_the_mission_animal_shows_success_pays_20_once_and_asks_for_a_video()
    {
        var target = Mission("kbull");
        var bull = (Bull)Animal("bull", 10);
        bull.gameObject.AddComponent<AnimalDieLogic>();
        Run(0.1f);
        Assert.Equal("目标：找到并击杀一头牛！", GameObject.Find("taskNotice").GetComponent<Text>().text);
        Assert.Equal(Vector3.zero, Scale("taskStateTextOk"));
        // One bull kill completes kbull: the success text and state image reach full scale, 20
        // credits are paid and one full-screen video is requested.
        bull.Hp = 0;
        Run(2f);
        Assert.Equal(1, target.killBullAmount);
        Assert.Equal(Vector3.one, Scale("taskStateTextOk"));
        Assert.Equal(Vector3.one, Scale("MissionState"));
        Assert.Equal(20, PlayerPrefs.GetInt("GameCredits"));
        Assert.Equal(1, ADManager.instacne.FullScreenVideos);
    }

    [Fact]
    public void An_animal_with_two_animal_parts_is_counted_once()
    {
        var target = Mission("kgoat");
        var goat = (Goat)Animal("goat", 10);
        var pig = goat.gameObject.AddComponent<Pig>();
        goat.gameObject.AddComponent<AnimalDieLogic>();
        Run(0.1f);
        // The goat carries a Pig as well, and both reach zero Hp. The two counters must together
        // hold 1.
        goat.Hp = pig.Hp = 0;
        Run(1f);
        Assert.Equal(1, target.killPigAmount + target.killGoatAmount);
    }

    [Fact]
    public void First_death_before_the_goal_shows_fail_and_mutes_then_LvFinal_restarts_or_leaves()
    {
        var target = Mission("kwolf");
        var final = Add<LvFinal>("LvFinal");
        var pig = (Pig)Animal("pig", 10);
        pig.gameObject.AddComponent<AnimalDieLogic>();
        Run(0.1f);
        // On kwolf a pig kill is counted but does not complete the goal. The player's death then
        // shows fail, keeps the reward text hidden, mutes the listener and requests one video.
        pig.Hp = 0;
        Run(1f);
        Assert.Equal(1, target.killPigAmount);
        hp.fillAmount = 0;
        Run(0.2f);
        Assert.Equal(Vector3.one, Scale("taskStateTextFail"));
        Assert.Equal(Vector3.zero, Scale("taskOverGetText"));
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(1, ADManager.instacne.FullScreenVideos);

        // Restart reloads LevelMode, destroying the target, and BackToMenu then loads Menu.
        final.Restart();
        Run(0.1f);
        Assert.Equal("LevelMode", Scene);
        Assert.True(target == null);
        final.BackToMenu();
        Run(0.1f);
        Assert.Equal("Menu", Scene);
    }
}
