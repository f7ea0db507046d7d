/*
 * Exercises the free-hunting components of GameScene on the player and animals that SceneTest.Hunt
 * and Animal build, one kind at a time from the Kinds table. Tests that loop over kinds either
 * reset the engine per kind or put the animals side by side in one scene. They then advance frames
 * and check hit points, animator flags, bars, PlayerPrefs level and experience, spawned children
 * and scene loads. Experience is checked as level and remainder, since a kill's reward falls
 * within a range rather than being one number. The task tests build a task object in the child
 * layout the task classes look up by name.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 15 to 21: free hunting in GameScene.</summary>
public class HuntingTests : SceneTest
{
    /// <summary>
    /// For each kind, one contact from the player takes 20 Hp, starts the player's AudioSource and
    /// puts one label carrying Billboad under the HitMove spot. Setting Hp to 20 makes the next hit
    /// lethal. A further contact after a frame must leave the sound stopped and add no third label,
    /// so a dead animal spawns none.
    /// </summary>
    [Fact]
    public void Battle_hits_each_kind_for_20_with_a_cry_and_a_label_until_a_kill_stops_the_cry()
    {
        var player = Hunt();
        var audio = player.GetComponent<AudioSource>();
        foreach (var tag in Kinds.Keys)
        {
            dynamic animal = Animal(tag, 10);
            var body = ((Component)animal).gameObject;
            var spot = body.GetComponentInChildren<HitMove>().transform;
            float full = animal.Hp;
            // A frame runs before the contact so the animal's start-up code has run.
            Run(0.1f);
            Touch(player, body);
            Assert.Equal(full - 20, (float)animal.Hp);
            Assert.True(audio.isPlaying);
            Assert.Equal(1, spot.childCount);
            Assert.NotNull(spot.GetChild(0).GetComponent<Billboad>());
            animal.Hp = 20f;
            Touch(player, body);
            Run(0.1f);
            Touch(player, body);
            Assert.False(audio.isPlaying, tag);
            Assert.Equal(2, spot.childCount);
        }
    }

    [Fact]
    public void Each_kind_walks_in_fights_back_bites_each_second_dies_once_and_falls_out()
    {
        foreach (var tag in Kinds.Keys)
        {
            // Each kind starts from an empty scene. The reward check below needs level 0 with no
            // experience.
            Engine.Reset();
            Hunt();
            dynamic animal = Animal(tag, 100);
            var body = (Component)animal;
            var anm = body.GetComponent<Animator>();
            // Placed 100 units out, the animal walks toward the player at the origin for one
            // second: z must fall below 99.6 and walk must be set.
            Run(1f);
            Assert.True(body.transform.position.z < 99.6f, tag);
            Assert.True(anm.GetBool("walk"));

            // Being hurt sets the attack flag named after the tag plus atk.
            animal.Hurted(10f);
            Assert.True(anm.GetBool(tag + "atk"), tag);

            // With the attack state playing, one second of bites takes the hp bar from full to
            // 0.96.
            anm.Play("attack");
            Run(1f);
            Assert.Equal(0.96f, hp.fillAmount, 3);

            // About two seconds after Hp reaches zero, the animal is dead and edible, its collider
            // is a trigger and gravity is off. die is the only trigger fired, so death runs once.
            animal.Hp = 0f;
            Run(2.1f);
            Assert.True(animal.isDie && animal.canBeEat, tag);
            Assert.True(body.GetComponent<BoxCollider>().isTrigger);
            Assert.False(body.GetComponent<Rigidbody>().useGravity);
            Assert.Equal(new[] { "die" }, anm.Triggers);

            // Dropped below the ground, the body is destroyed within 1.2 s, which body == null
            // detects.
            body.transform.position = new Vector3(0, -20, 0);
            Run(1.2f);
            Assert.True(body == null, tag);
            // One reward of 15 to 30, from level 0 (20 to the next level).
            Assert.InRange(PlayerPrefs.GetInt("PlayerLevel") * 20 + PlayerPrefs.GetInt("PlayerExp"), 15, 30);
        }
    }

    [Fact]
    public void A_deer_flees_a_near_player_unless_creeping()
    {
        Hunt();
        // A deer 4 units away moves off from the player, reaching 5.5 after one frame.
        var deer = (Dear)Animal("dear", 4);
        Run(0.1f);
        Assert.Equal(5.5f, deer.transform.position.z, 3);

        Engine.Reset();
        Hunt();
        // Creep is set on Move before the deer exists, and it keeps the deer at 4 for half a
        // second.
        move.isCreep = true;
        deer = (Dear)Animal("dear", 4);
        Run(0.5f);
        Assert.Equal(4f, deer.transform.position.z);
    }

    [Fact]
    public void A_kill_gives_its_experience_once_carried_over_a_level()
    {
        PlayerPrefs.SetInt("PlayerLevel", 1);
        PlayerPrefs.SetInt("PlayerExp", 20);
        Hunt();
        var pig = (Pig)Animal("pig", 10);
        Run(0.1f);
        pig.Hp = 0;
        Run(3f);
        // 20 + 15..19 passes level 1's 25; the rest stays below level 2's 30.
        int exp = PlayerPrefs.GetInt("PlayerExp");
        Assert.InRange(exp, 10, 14);
        Assert.Equal(2, PlayerPrefs.GetInt("PlayerLevel"));
        // The slider shows the remainder over level 2's 30, for example 12 gives 0.4.
        Assert.Equal("LV.2", GameObject.Find("lvtext").GetComponent<Text>().text);
        Assert.Equal(exp / 30f, GameObject.Find("exp").GetComponent<Slider>().value, 3);
    }

    [Fact]
    public void Holding_eat_near_a_dead_animal_fills_hunger_and_the_corpse_goes()
    {
        var player = Hunt();
        var notice = Fill(Add<HugThirsNotice>("notice"));
        notice.hugBar = hug;
        notice.thrBar = eat.thrProgress;
        // Both bars start at 0.3, and the hunger and thirst notices are expected to show by the
        // end of the loop.
        hug.fillAmount = eat.thrProgress.fillAmount = 0.3f;
        var button = eat.GetComponent<Image>().rectTransform;
        var bar = GameObject.FindGameObjectWithTag("eatprogress").transform;
        foreach (var tag in Kinds.Keys)
        {
            dynamic animal = Animal(tag, 3);
            var near = AddType(Obj("near", null, ((Component)animal).gameObject), Kinds[tag].near).gameObject;
            Run(0.1f);
            // While the animal lives, staying in its trigger leaves the eat button 0 wide. Once it
            // is dead the button grows to 80 and the eatprogress bar to full scale, and leaving
            // the trigger shrinks both back.
            Touch(near, player, "OnTriggerStay");
            Assert.Equal(0f, button.sizeDelta.x);
            animal.Hp = 0f;
            Run(0.1f);
            Touch(near, player, "OnTriggerStay");
            Assert.Equal(80f, button.sizeDelta.x);
            Assert.Equal(Vector3.one, bar.localScale);
            Touch(near, player, "OnTriggerExit");
            Assert.Equal(0f, button.sizeDelta.y);
            Assert.Equal(Vector3.zero, bar.localScale);
        }
        Assert.True(notice.hugNotice.activeSelf && notice.thrstyNotice.activeSelf);

        // For the first 1.9 s of holding eat the drink bar stays empty; it fills only after that.
        // Releasing empties it again.
        eat.OnPointerDown(null);
        Run(1.9f);
        Assert.Equal(0f, eat.drinkBar.fillAmount);
        Run(1f);
        Assert.True(eat.drinkBar.fillAmount > 0);
        eat.OnPointerUp(null);
        Assert.Equal(0f, eat.drinkBar.fillAmount);

        // A nine-second hold finishes eating: both bars are full, every animal of every kind is
        // gone and both notices are hidden.
        eat.OnPointerDown(null);
        Run(9f);
        Assert.True(move.isEat);
        Assert.Equal(1f, hug.fillAmount);
        Assert.Equal(1f, eat.thrProgress.fillAmount);
        Assert.Empty(Kinds.Keys.SelectMany(GameObject.FindGameObjectsWithTag));
        Assert.False(notice.hugNotice.activeSelf || notice.thrstyNotice.activeSelf);
    }

    [Fact]
    public void RandomSpawn_keeps_two_bears_and_three_of_each_other_kind()
    {
        Obj("Player", "Player");
        var spawn = Add<RandomSpawn>("RandomSpawn");
        foreach (var tag in Kinds.Keys)
            typeof(RandomSpawn).GetField(tag).SetValue(spawn, Engine.Prefab(Obj(tag, tag)));
        Run(1f);
        // Counts follow Kinds order: two bears, then three of each other kind. A destroyed pig is
        // replaced within 0.2 s.
        Assert.Equal(new[] { 2, 3, 3, 3, 3, 3 }, Kinds.Keys.Select(t => GameObject.FindGameObjectsWithTag(t).Length));
        UnityEngine.Object.Destroy(GameObject.FindWithTag("pig"));
        Run(0.2f);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("pig").Length);
    }

    [Fact]
    public void GenerateTasks_keeps_one_task_from_Resources_under_sonPos()
    {
        // Seven prefabs named task1 to task7 are registered as resources. GenerateTasks keeps
        // exactly one clone of one of them under sonPos and replaces it within 0.2 s once it is
        // destroyed.
        for (int i = 1; i <= 7; i++) Engine.AddResource("task" + i, Engine.Prefab(Obj("task" + i)));
        var tasks = Add<GenerateTasks>("GenerateTasks");
        tasks.sonPos = Obj("sonPos");
        Run(0.5f);
        Assert.Equal(1, tasks.sonPos.transform.childCount);
        Assert.Matches("^task[1-7]\\(Clone\\)$", tasks.sonPos.transform.GetChild(0).name);
        UnityEngine.Object.Destroy(tasks.sonPos.transform.GetChild(0).gameObject);
        Run(0.2f);
        Assert.Equal(1, tasks.sonPos.transform.childCount);
    }

    /// <summary>A task as its prefab holds it: the count text, the timer under it, the badge and XP text.</summary>
    static MonoBehaviour Task(Type type)
    {
        var task = Obj("task");
        // The timer is nested under count, so GetComponentsInChildren yields count, timer, then
        // finsishText2, the order the task test compares.
        var count = Add<Text>("count", null, Obj("panel", null, task)).gameObject;
        Add<Text>("timer", null, count);
        Add<Image>("TaskFinished", null, task);
        Add<Text>("finsishText2", null, task);
        return (MonoBehaviour)AddType(task, type);
    }

    [Fact]
    public void Tasks_count_their_kills_show_time_and_give_80_XP_at_3()
    {
        // Each task class is tried with the kind it counts. After half a second it shows 0/3, a
        // 04:59 timer, empty XP text and a zero-scale badge.
        foreach (var (type, tag) in new[] { (typeof(Task1), "pig"), (typeof(Task4), "bull"), (typeof(Task7), "goat") })
        {
            Engine.Reset();
            Hunt();
            var task = Task(type);
            var texts = task.GetComponentsInChildren<Text>();
            Run(0.5f);
            Assert.Equal(new[] { "0/3", "04:59", "" }, texts.Select(t => t.text));
            Assert.Equal(Vector3.zero, task.GetComponentInChildren<Image>().transform.localScale);
            // Three kills give 3/3, 80XP and a full-scale badge. From level 0 the 80 passes 20 +
            // 25 + 30 = 75, so the level is 3, and the task removes itself within two seconds.
            for (int i = 0; i < 3; i++) Animal(tag, 10).Hp = 0f;
            Run(0.2f);
            Assert.Equal(new[] { "3/3", "04:59", "80XP" }, texts.Select(t => t.text));
            Assert.Equal(Vector3.one, task.GetComponentInChildren<Image>().transform.localScale);
            Assert.Equal(3, PlayerPrefs.GetInt("PlayerLevel"));
            Run(2f);
            Assert.True(task == null, type.Name);
        }
    }

    [Fact]
    public void A_task_whose_time_runs_out_goes_without_XP()
    {
        Hunt();
        var task = (Task1)Task(typeof(Task1));
        // With taskTime set to 1, the task is still present at 0.9 s and gone by 1.1 s, and no
        // experience is paid.
        task.taskTime = 1;
        Run(0.9f);
        Assert.True(task != null);
        Run(0.2f);
        Assert.True(task == null);
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerExp"));
    }

    [Fact]
    public void Dying_then_leaving_pays_credits_once_and_resets_level_and_experience()
    {
        PlayerPrefs.SetInt("PlayerLevel", 4);
        PlayerPrefs.SetInt("PlayerExp", 7);
        PlayerPrefs.SetInt("GameCredits", 10);
        Hunt();
        Run(0.1f);
        // Emptying the hp bar marks only the first death. BackToMenu then sets isDie, loads Menu
        // and pays credits.
        hp.fillAmount = 0;
        Run(0.1f);
        Assert.True(move.isFirstDie);
        Assert.False(move.isDie);
        items.BackToMenu();
        Assert.True(move.isDie);
        Run(0.1f);
        Assert.Equal("Menu", Scene);
        // Level 4 pays (int)(4 * (0.8 + 1)) = 7.
        Assert.Equal("7", items.credittxt.text);
        Assert.Equal(17, PlayerPrefs.GetInt("GameCredits"));
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerLevel") + PlayerPrefs.GetInt("PlayerExp"));
        // A second payout call adds nothing, so credits are paid once per death.
        items.GameOverAddCredit();
        Assert.Equal(17, PlayerPrefs.GetInt("GameCredits"));
    }

    [Fact]
    public void Leaving_alive_pays_nothing_and_ReStart_reloads_GameScene()
    {
        PlayerPrefs.SetInt("PlayerLevel", 4);
        Hunt();
        Run(0.1f);
        // ReStart reloads GameScene, destroying the old GameManager. As the player did not die, no
        // credits are paid and the level is kept.
        items.ReStart();
        Run(0.1f);
        Assert.False(move.isDie);
        Assert.Equal("GameScene", Scene);
        Assert.True(items == null);
        Assert.Equal(0, PlayerPrefs.GetInt("GameCredits"));
        Assert.Equal(4, PlayerPrefs.GetInt("PlayerLevel"));
    }
}
