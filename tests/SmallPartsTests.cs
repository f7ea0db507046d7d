/*
 * Tests the timing of four small components by adding them to a scene, stepping time with Run and
 * asserting state between steps.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 23: the small parts.</summary>
public class SmallPartsTests : SceneTest
{
    [Fact]
    public void Text_blinks_notices_go_and_a_bomb_blasts_after_their_delays()
    {
        var text = Add<Text>("tapText");
        text.gameObject.AddComponent<FontsAlpha>();
        var lack = Add<LackGoldsNotice>("lackNotice");
        var low = Add<LowCashHandler>("lowCash").gameObject;
        // The three timers run side by side, so each check is at a running total: alpha reads 0.5
        // at 0.5s, 1 at 1s and 0 at 2s.
        Run(0.5f);
        Assert.Equal(0.5f, text.color.a, 2);
        Run(0.5f);
        Assert.Equal(1f, text.color.a, 2);
        Assert.True(lack != null);
        Run(0.2f);
        Assert.True(lack == null);
        Run(0.8f);
        Assert.Equal(0f, text.color.a, 2);
        Assert.True(low.activeSelf);
        // The low cash panel hides between 2.0s and 2.2s, and hides again between 1.9s and 2.1s
        // after being re-shown.
        Run(0.2f);
        Assert.False(low.activeSelf);
        low.SetActive(true);
        Run(1.9f);
        Assert.True(low.activeSelf);
        Run(0.2f);
        Assert.False(low.activeSelf);

        var bomb = Add<Bomb>("car");
        var mesh = bomb.gameObject.AddComponent<MeshRenderer>();
        var blast = Obj("blast", null, bomb.gameObject);
        blast.SetActive(false);
        // startblast shows the blast child and hides the mesh at once, and the bomb is destroyed
        // between 2.9s and 3.1s.
        bomb.startblast();
        Assert.True(blast.activeSelf);
        Assert.False(mesh.enabled);
        Run(2.9f);
        Assert.True(bomb != null);
        Run(0.2f);
        Assert.True(bomb == null);
    }
}
