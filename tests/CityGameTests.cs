/*
 * Tests drive the city-level scripts by building objects with Add, Obj and Fill, using Touch
 * between two objects and Run to let scaled time pass. They then check StaticClass fields, cash
 * and unlock prefs, time scale, scene and recorded activity calls. Each delay is pinned by running
 * just short of it and just past it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 10 to 14: the ten city levels in the Game scene.</summary>
public class CityGameTests : SceneTest
{
    [Fact]
    public void Attacks_kill_pedestrians_count_and_wreck_cars_and_fell_trees()
    {
        StaticClass.levelIndex = 4;
        StaticClass.carsdestroyed = 0;
        var dog = Add<DogAttackHandler>("dog").gameObject;
        var walker = Obj("walker", "Pedestrians");
        var anm = walker.AddComponent<Animator>();
        walker.AddComponent<PadestrianHandler>();
        var mark = Obj("mark", null, walker);
        mark.SetActive(false);
        // Before pantherattack is set, touching a pedestrian leaves its animator without triggers.
        Touch(dog, walker);
        Assert.Empty(anm.Triggers);
        MoveBehaviour.pantherattack = true;
        // Two attacks on the same pedestrian give a single "die" trigger, and its inactive child
        // is switched back on.
        Touch(dog, walker);
        Touch(dog, walker);
        Assert.Equal(new[] { "die" }, anm.Triggers);
        Assert.True(mark.activeSelf);

        Touch(dog, Obj("car", "car"));
        Assert.Equal(1, StaticClass.carsdestroyed);
        Run(5.1f);

        var wreck = Obj("wreck", "car");
        var mesh = wreck.AddComponent<MeshRenderer>();
        wreck.AddComponent<Bomb>();
        wreck.AddComponent<ObjectDestruction>();
        var blast = Obj("blast", null, wreck);
        blast.SetActive(false);
        // The car with Bomb counts only after a delay: still 1 at 1.9 s, then 2 at 2.1 s, when its
        // blast child turns on and its mesh hides; 3 s later the car is gone.
        Touch(dog, wreck);
        var tree = Obj("tree", "tree");
        // The tree is hit twice but ends with a single Rigidbody of mass 1, so the second hit adds
        // no body.
        Touch(dog, tree);
        Touch(dog, tree);
        Run(1.9f);
        Assert.Equal(1, StaticClass.carsdestroyed);
        Run(0.2f);
        Assert.Equal(2, StaticClass.carsdestroyed);
        Assert.True(blast.activeSelf);
        Assert.False(mesh.enabled);
        Run(3f);
        Assert.True(wreck == null);
        Assert.Single(tree.GetComponentsInChildren<Rigidbody>());
        Assert.Equal(1f, tree.GetComponent<Rigidbody>().mass);
    }

    /// <summary>
    /// Builds the Game scene with ten level objects and goals "goal 1" to "goal 10", hides the
    /// objective and win screens, then runs 0.1 s.
    /// </summary>
    static LevelMasterHandler Levels(int level)
    {
        Engine.ActiveScene = "Game";
        StaticClass.levelIndex = level;
        var master = Add<LevelMasterHandler>("Levels", "Levels");
        master.levels = Objs("level", 10);
        master.objectiveStatements = Enumerable.Range(1, 10).Select(i => "goal " + i).ToArray();
        Fill(master).objectiveScreen.SetActive(false);
        master.levelWin.SetActive(false);
        Run(0.1f);
        return master;
    }

    static int Cash => PlayerPrefs.GetInt("CurrentCash");

    [Fact]
    public void Level_start_shows_its_objective_with_time_stopped_and_only_its_level()
    {
        PlayerPrefs.SetInt("lu", 1);
        var start = Fill(Add<LevelStartHandler>("LevelStart"));
        start.playerposition.position = new Vector3(3, 0, 7);
        var master = Levels(4);
        Assert.True(master.objectiveScreen.activeSelf);
        // The objective screen shows with timeScale 0, and of the ten levels only the fourth
        // (index 3) is active, since level numbers start at 1.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(Enumerable.Range(1, 10).Select(i => i == 4), master.levels.Select(l => l.activeSelf));
        Assert.Equal("goal 4", master.objectiveStatement.text);
        // With the "lu" pref at 1, only meihualu and ding1 of these four are expected on.
        Assert.Equal(new[] { false, true, false, true }, new[] { master.lu, master.meihualu, master.ding, master.ding1 }.Select(g => g.activeSelf));
        Assert.Equal(new Vector3(3, 0, 7), start.myplayer.transform.position);
        Assert.Equal(new Vector3(3, 0, 7), start.myplayer1.transform.position);
        Assert.Equal(new[] { "Move" }, Engine.ActivityCalls);
    }

    [Fact]
    public void Skybox_is_night_on_levels_4_7_8_9_and_day_on_the_others()
    {
        for (int level = 1; level <= 10; level++)
        {
            Engine.Reset();
            StaticClass.levelIndex = level;
            var sky = Fill(Add<skyboxchanger>("sky"));
            sky.dlights = Objs("light", 2);
            foreach (var light in sky.dlights) light.AddComponent<Light>();
            Run(0.1f);
            bool night = new[] { 4, 7, 8, 9 }.Contains(level);
            Assert.Same(night ? sky.nightskybox : sky.dayskybox, RenderSettings.skybox);
            // Night levels set the two lights to 0.5 and 0; day levels set them to 2 and 0.5.
            Assert.Equal(night ? new[] { 0.5f, 0f } : new[] { 2f, 0.5f }, sky.dlights.Select(l => l.GetComponent<Light>().intensity));
        }
    }

    static GameMenuHandler GameMenu()
    {
        Engine.ActiveScene = "Game";
        Add<ThirdPersonOrbitCamBasic>("Main Camera", "MainCamera");
        var menu = Fill(Add<AudioSource>("GameMenu").gameObject.AddComponent<GameMenuHandler>());
        menu.music.AddComponent<Slider>();
        menu.sensitivity.AddComponent<Slider>();
        menu.pauseMenu.SetActive(false);
        return menu;
    }

    [Fact]
    public void In_game_menu_pauses_resumes_and_leaves_with_time_running()
    {
        StaticClass.music = 0.3f;
        StaticClass.sensitivity = 0.5f;
        var menu = GameMenu();
        var cam = GameObject.FindWithTag("MainCamera").GetComponent<ThirdPersonOrbitCamBasic>();
        Run(0.1f);
        // Aiming speed is four times the sensitivity: 0.5 gives 2. Moving the slider to 0.25 gives
        // 1 after a frame and is stored in StaticClass.sensitivity. Music 0.3 becomes the
        // AudioSource volume.
        Assert.Equal((2f, 2f), (cam.horizontalAimingSpeed, cam.verticalAimingSpeed));
        Assert.Equal(0.3f, menu.GetComponent<AudioSource>().volume);
        menu.sensitivity.GetComponent<Slider>().value = 0.25f;
        Run(0.1f);
        Assert.Equal((1f, 1f, 0.25f), (cam.horizontalAimingSpeed, cam.verticalAimingSpeed, StaticClass.sensitivity));

        menu.OnButton("Pause");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(menu.pauseMenu.activeSelf);
        Assert.Equal(new[] { "Move" }, Engine.ActivityCalls);
        menu.OnButton("Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(menu.pauseMenu.activeSelf);
        // Time is stopped by hand first, so the assertion shows that ObjectiveOK itself restarts
        // time.
        Time.timeScale = 0;
        menu.OnButton("ObjectiveOK");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(menu.objectiveScreen.activeSelf);

        StaticClass.carsdestroyed = 3;
        Time.timeScale = 0;
        // Restart reloads Game, zeros the car count and restarts time. The menu is then destroyed
        // and compares equal to null, though its C# object still takes the OnButton calls below.
        menu.OnButton("Restart");
        Run(0.1f);
        Assert.Equal(("Game", 0, 1f), (Scene, StaticClass.carsdestroyed, Time.timeScale));
        Assert.True(menu == null);
        StaticClass.levelIndex = 3;
        menu.OnButton("Next");
        Run(0.1f);
        Assert.Equal(("Game", 4), (Scene, StaticClass.levelIndex));
        StaticClass.carsdestroyed = 3;
        menu.OnButton("MainMenu");
        Run(0.1f);
        Assert.Equal(("Menu", 0), (Scene, StaticClass.carsdestroyed));
    }

    [Fact]
    public void Next_after_level_10_goes_to_Menu()
    {
        StaticClass.levelIndex = 10;
        GameMenu().OnButton("Next");
        Run(0.1f);
        Assert.Equal(("Menu", 10), (Scene, StaticClass.levelIndex));
    }

    [Fact]
    public void A_win_pays_100_and_unlocks_the_next_level()
    {
        var master = Levels(3);
        // Winning level 3 pays 100, raises LevelsUnlocked to 4, shows "4" in customs, opens the
        // win screen and stops time.
        master.LevelWinFunction();
        Assert.Equal((100, 4, "4"), (Cash, PlayerPrefs.GetInt("LevelsUnlocked"), master.customs.text));
        Assert.True(master.levelWin.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void A_win_unlocks_only_forward_and_level_10_unlocks_nothing()
    {
        // LevelsUnlocked already at 8 stays 8 and customs stays empty; winning level 10 still pays
        // 100 but unlocks nothing.
        PlayerPrefs.SetInt("LevelsUnlocked", 8);
        var master = Levels(3);
        master.LevelWinFunction();
        Assert.Equal((100, 8, ""), (Cash, PlayerPrefs.GetInt("LevelsUnlocked"), master.customs.text));
        StaticClass.levelIndex = 10;
        master.LevelWinFunction();
        Assert.Equal((200, 8), (Cash, PlayerPrefs.GetInt("LevelsUnlocked")));
    }

    /// <summary>
    /// The count text sits under a panel that starts inactive; the test expects it shown once a
    /// frame has run.
    /// </summary>
    static targetcarshandler Cars(int target)
    {
        var cars = Add<targetcarshandler>("cars");
        var panel = Obj("carsPanel");
        cars.targettoshow = Add<Text>("carsCount", null, panel).gameObject;
        panel.SetActive(false);
        cars.carstodestroy = target;
        return cars;
    }

    [Fact]
    public void Level_scripts_reach_the_win_after_their_delays()
    {
        Levels(4);
        // Time is restarted by hand because level start stopped it, and each win stops it again.
        Time.timeScale = 1;
        var cars = Cars(2);
        StaticClass.carsdestroyed = 1;
        Run(0.1f);
        Assert.True(cars.targettoshow.activeInHierarchy);
        Assert.Equal("1", cars.targettoshow.GetComponent<Text>().text);
        // With 2 of 2 cars destroyed, the win lands about 5 s later: no cash at 4.9 s, 100 at 5.1
        // s, and the count goes back to 0.
        StaticClass.carsdestroyed = 2;
        Run(4.9f);
        Assert.Equal(0, Cash);
        Run(0.2f);
        Assert.Equal((100, 0), (Cash, StaticClass.carsdestroyed));

        Time.timeScale = 1;
        StaticClass.levelIndex = 6;
        var player = Obj("Player", "Player");
        var goats = Fill(Add<Releasethegoats>("goatGate"));
        goats.gate.AddComponent<Animator>().enabled = false;
        goats.goatstorelease = Objs("goat", 6);
        foreach (var goat in goats.goatstorelease) goat.AddComponent<Animator>();
        // The player touching the gate enables the gate animator and sets run on all six goats;
        // the win follows about 4 s later.
        Touch(goats.gameObject, player);
        Assert.True(goats.gate.GetComponent<Animator>().enabled);
        Assert.All(goats.goatstorelease, g => Assert.True(g.GetComponent<Animator>().GetBool("run")));
        Run(3.9f);
        Assert.Equal(100, Cash);
        Run(0.2f);
        Assert.Equal(200, Cash);

        Time.timeScale = 1;
        var food = Fill(Add<dropfood>("food"));
        food.groundfood.SetActive(false);
        Touch(food.gameObject, player);
        Assert.False(food.foodongoat.activeSelf);
        Assert.True(food.groundfood.activeSelf);
        Run(4.9f);
        Assert.Equal(200, Cash);
        Run(0.2f);
        Assert.Equal(300, Cash);

        Time.timeScale = 1;
        var bridge = Fill(Add<bridgebreak>("bridge"));
        bridge.levelfail.SetActive(false);
        var pieces = new[] { Add<Rigidbody>("piece1", null, bridge.gameObject), Add<Rigidbody>("piece2", null, bridge.gameObject) };
        foreach (var piece in pieces) { piece.useGravity = false; piece.isKinematic = true; }
        // destroy makes every piece a falling body (gravity on, kinematic off) and wins after
        // about 6 s.
        bridge.destroy();
        Assert.All(pieces, p => Assert.True(p.useGravity && !p.isKinematic));
        Run(5.9f);
        Assert.Equal(300, Cash);
        Run(0.2f);
        Assert.Equal(400, Cash);

        Time.timeScale = 1;
        // With the level-fail screen shown, a second destroy pays nothing even after 6.2 s.
        bridge.levelfail.SetActive(true);
        bridge.destroy();
        Run(6.2f);
        Assert.Equal(400, Cash);
    }

    [Fact]
    public void Cars_win_at_or_past_the_count_only_on_the_car_levels()
    {
        Levels(7);
        Time.timeScale = 1;
        Cars(2);
        // Level 5 is not a car level, so a met count pays nothing in 6 s. At level 7, a count of 3
        // past the target of 2 pays within 5.1 s.
        StaticClass.levelIndex = 5;
        StaticClass.carsdestroyed = 2;
        Run(6f);
        Assert.Equal(0, Cash);
        StaticClass.levelIndex = 7;
        StaticClass.carsdestroyed = 3;
        Run(5.1f);
        Assert.Equal(100, Cash);
    }

    [Fact]
    public void Falling_shows_game_over_once_and_stops_time()
    {
        var fall = Fill(Add<levelfail>("fall"));
        fall.gameover.SetActive(false);
        Touch(fall.gameObject, Obj("car", "car"));
        Assert.False(fall.gameover.activeSelf);
        var player = Obj("Player", "Player");
        Touch(fall.gameObject, player);
        Assert.True(fall.gameover.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Time.timeScale = 1;
        // A second fall with time running leaves timeScale at 1, so game over acts only once.
        Touch(fall.gameObject, player);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(new[] { "Move" }, Engine.ActivityCalls);
    }
}
