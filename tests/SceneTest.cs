using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine, PlayerPrefs and StaticClass are shared: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine and builds what its scene holds, as the scene file would:
/// objects, names, tags and inspector fields. Frames are 0.1 s.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest() { Engine.Reset(); }

    protected static GameObject Obj(string name, string tag = null, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.SetParent(parent.transform);
        return go;
    }

    protected static T Add<T>(string name, string tag = null, GameObject parent = null) where T : Component, new() =>
        Obj(name, tag, parent).AddComponent<T>();

    /// <summary>Sets each unset public object field to a new object (or component) named after the field.</summary>
    protected static T Fill<T>(T c) where T : Component
    {
        foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (f.GetValue(c) == null && typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType))
                f.SetValue(c, Make(f.FieldType, f.Name));
        return c;
    }

    static object Make(Type t, string name) =>
        t == typeof(GameObject) ? Obj(name)
        : t == typeof(Transform) ? Obj(name).transform
        : typeof(Component).IsAssignableFrom(t) ? AddType(Obj(name), t)
        : Activator.CreateInstance(t);

    protected static GameObject[] Objs(string name, int count, int children = 0)
    {
        var all = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            all[i] = Obj(name + i);
            for (int c = 0; c < children; c++) Obj(name + i + "child" + c, null, all[i]);
        }
        return all;
    }

    protected static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / 0.1f); i++) Engine.Frame(0.1f);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static void Click(string name) => GameObject.Find(name).GetComponent<Button>().onClick.Invoke();

    /// <summary>Delivers a contact of other's collider to target's trigger or collision message.</summary>
    protected static void Touch(GameObject target, GameObject other, string message = "OnTriggerEnter") =>
        target.SendMessage(message, other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>());

    protected Move move;
    protected Items items;
    protected Image hp, hug;
    protected DrinkListener eat;

    /// <summary>GameScene's player, bars, eat button and game manager; LevelMode holds the same.</summary>
    protected GameObject Hunt(string scene = "GameScene")
    {
        Engine.ActiveScene = scene;
        Add<Camera>("Main Camera", "MainCamera");
        items = Add<Items>("GameManager");
        items.credittxt = Add<Text>("credittxt");
        Add<Text>("lvtext");
        Add<Slider>("exp");
        Add<Text>("expaddtext");
        hp = Add<Image>("hpBar", "hp");
        hug = Add<Image>("hugBar", "hug");
        hug.fillAmount = 0.2f;
        Add<Image>("eatBar", "eatprogress");
        eat = Add<Image>("eatButton").gameObject.AddComponent<DrinkListener>();
        eat.drinkBar = Add<Image>("drinkBar");
        eat.thrProgress = Add<Image>("thrBar");
        eat.thrProgress.fillAmount = 0.2f;
        var player = Obj("Player", "Player");
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        Fill(player.AddComponent<Battle>());
        move = player.AddComponent<Move>();
        return player;
    }

    /// <summary>Each animal's tag, its class and the class of its eat prompt trigger.</summary>
    protected static readonly Dictionary<string, (Type animal, Type near)> Kinds = new Dictionary<string, (Type, Type)>
    {
        ["bear"] = (typeof(AnimalHP), typeof(Detect)),
        ["pig"] = (typeof(Pig), typeof(DetPig)),
        ["wolf"] = (typeof(Wolf), typeof(DectWolf)),
        ["goat"] = (typeof(Goat), typeof(DectGoat)),
        ["bull"] = (typeof(Bull), typeof(DectBull)),
        ["dear"] = (typeof(Dear), typeof(DectDear)),
    };

    protected static Component AddType(GameObject go, Type t) =>
        (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null);

    /// <summary>An animal as the spawn prefabs hold it: animator, collider, body and hit label spot.</summary>
    protected static dynamic Animal(string tag, float z)
    {
        var go = Obj(tag, tag);
        go.transform.position = new Vector3(0, 0, z);
        go.AddComponent<Animator>();
        go.AddComponent<BoxCollider>();
        go.AddComponent<Rigidbody>();
        var label = Engine.Prefab(Obj("hitLabel"));
        label.AddComponent<Billboad>();
        Add<HitMove>("hit", null, go).hitPref = label;
        return AddType(go, Kinds[tag].animal);
    }
}
