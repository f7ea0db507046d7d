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
        Touch(dog, walker);
        Assert.Empty(anm.Triggers);
        MoveBehaviour.pantherattack = true;
        Touch(dog, walker);
        Touch(dog, walker);
        Assert.Equal(new[] { "die" }, anm.Triggers);
        Assert.True(mark.activeSelf);

        Touch(dog, Obj("car", "car"));
        Assert.Equal(1, StaticClass.carsdestroyed);

        var wreck = Obj("wreck", "car");
        var mesh = wreck.AddComponent<MeshRenderer>();
        wreck.AddComponent<Bomb>();
        wreck.AddComponent<ObjectDestruction>();
        var blast = Obj("blast", null, wreck);
        blast.SetActive(false);
        Touch(Add<DogAttackHandler>("dog2").gameObject, wreck);
        Run(1.9f);
        Assert.Equal(1, StaticClass.carsdestroyed);
        Run(0.2f);
        Assert.Equal(2, StaticClass.carsdestroyed);
        Assert.True(blast.activeSelf);
        Assert.False(mesh.enabled);
        Run(3f);
        Assert.True(wreck == null);

        var tree = Obj("tree", "tree");
        Touch(dog, tree);
        Touch(dog, tree);
        Assert.Single(tree.GetComponentsInChildren<Rigidbody>());
        Assert.Equal(1f, tree.GetComponent<Rigidbody>().mass);
    }
}
