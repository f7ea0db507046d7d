/*
 * Tests the splash and three loaders: each test sets Engine's active scene, adds components by
 * name, steps time with Run and reads Scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 1 and 2: the splash and the three loaders.</summary>
public class StartTests : SceneTest
{
    /// <summary>
    /// Hands the splash its slider and text, so tests read progress from the same objects.
    /// </summary>
    FirstLoad Splash(string scene)
    {
        Engine.ActiveScene = scene;
        var splash = Add<FirstLoad>("FirstLoad");
        splash.progressBar = Add<Slider>("Slider");
        splash.progressAmount = Add<Text>("Text");
        return splash;
    }

    [Fact]
    public void Splash_waits_2s_then_climbs_to_100_and_opens_Menu()
    {
        var splash = Splash("FirstLoad");
        Run(2f);
        Assert.Equal("", splash.progressAmount.text);
        Run(0.3f);
        Assert.Equal("FirstLoad", Scene);
        // Steps 0.1s at most 100 times and stops once the scene changes, so a splash that never
        // leaves fails the assertion instead of looping.
        for (int i = 0; i < 100 && Scene == "FirstLoad"; i++) Run(0.1f);
        Assert.Equal("Menu", Scene);
        Assert.Equal("100%", splash.progressAmount.text);
        Assert.Equal(1f, splash.progressBar.value);
    }

    [Fact]
    public void Splash_in_another_scene_loads_nothing()
    {
        var splash = Splash("Menu");
        Run(10f);
        Assert.Equal("Menu", Scene);
        Assert.Equal("", splash.progressAmount.text);
    }

    /// <summary>
    /// Returns the scene reached once the text reads 100%, so the caller checks where T leads.
    /// </summary>
    string Load<T>(string scene) where T : MonoBehaviour, new()
    {
        Engine.Reset();
        Engine.ActiveScene = scene;
        var text = Add<Text>("progresstext");
        Add<Slider>("rogressbar");
        Add<T>("Loader");
        for (int i = 0; i < 100 && Scene == scene; i++) Run(0.1f);
        Assert.Equal("100%", text.text);
        return Scene;
    }

    [Fact]
    public void Loaders_lead_to_their_scenes()
    {
        Assert.Equal("GameScene", Load<LoadScene>("Loading"));
        Assert.Equal("LevelMode", Load<LoadLvMode>("LoadLvMode"));

        Engine.Reset();
        Engine.ActiveScene = "Loading";
        Add<LoadingHandler>("LoadingHandler");
        // LoadingHandler must still be in Loading at 3s and in Game by 3.2s.
        Run(3f);
        Assert.Equal("Loading", Scene);
        Run(0.2f);
        Assert.Equal("Game", Scene);
    }
}
