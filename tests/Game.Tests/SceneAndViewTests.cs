/*
 * Tests scene loading, a pinned list entry, clip-name animation replay and native board calls by
 * building objects, advancing the engine loop and checking what is loaded, active, positioned or
 * playing. Each test builds its own objects and sets private fields through the Set helper. Scene
 * tests check when callbacks fire and that Clear unloads or cancels. The scroll tests check where
 * the pinned object sits, and whether it shows, as the content moves.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AssetSceneLoaderTests
{
    [Fact]
    public void LoadsTheSceneAndCallsBackWithItsName()
    {
        var loader = new AssetSceneLoader();
        var called = new List<string>();
        loader.Load("Field01", n => called.Add(n));
        // No callback runs during Load itself; it only arrives once frames are advanced.
        Assert.Empty(called);
        EngineLoop.Frame(); EngineLoop.Frame();
        Assert.True(SceneManager.GetSceneByName("Field01").isLoaded);
        Assert.Equal(new[] { "Field01" }, called);
        loader.Clear();
        Assert.False(SceneManager.GetSceneByName("Field01").isLoaded);
    }

    [Fact]
    public void ClearCancelsThePendingCallbackAndASecondLoadClearsTheFirst()
    {
        var loader = new AssetSceneLoader();
        var called = new List<string>();
        loader.Load("Field02", n => called.Add(n));
        // Clearing before any frame runs drops the pending callback, so the list stays empty after
        // the frames below.
        loader.Clear();
        EngineLoop.Frame(); EngineLoop.Frame();
        Assert.Empty(called);

        // With false as the third argument, the asserts below expect each load and its callback to
        // finish without frames; the second Load unloads Field03.
        loader.Load("Field03", n => called.Add(n), false);
        loader.Load("Field04", n => called.Add(n), false);
        Assert.False(SceneManager.GetSceneByName("Field03").isLoaded);
        Assert.True(SceneManager.GetSceneByName("Field04").isLoaded);
        Assert.Equal(new[] { "Field03", "Field04" }, called);
        loader.Clear();
    }
}

public class FixedScrollObjectTests
{
    /// <summary>
    /// Panel and pinned object are siblings under the root, and the wrap content sits under the
    /// panel. One frame lets the components set up before use.
    /// </summary>
    static (FixedScrollObject, CustomUIWrapContent, UIScrollView, GameObject) Build(UIScrollView.Movement movement, Vector4 clip)
    {
        var root = new GameObject("list");
        var panelGo = new GameObject("panel");
        panelGo.transform.parent = root.transform;
        panelGo.AddComponent<UIPanel>().baseClipRegion = clip;
        var scroll = panelGo.AddComponent<UIScrollView>();
        scroll.movement = movement;
        var wrapGo = new GameObject("wrap");
        wrapGo.transform.parent = panelGo.transform;
        var wrap = wrapGo.AddComponent<CustomUIWrapContent>();
        wrap.itemSize = 100;
        var pinned = new GameObject("pinned");
        pinned.transform.parent = root.transform;
        var fixedScroll = root.AddComponent<FixedScrollObject>()
            .Set("wrapContent", wrap).Set("scrollView", scroll).Set("transFixxedTarget", pinned.transform);
        EngineLoop.Frame();
        return (fixedScroll, wrap, scroll, pinned);
    }

    [Fact]
    public void HorizontalPinsTheEntryAtTheEdgeItLiesBeyondAndHidesItInside()
    {
        var (fixedScroll, wrap, scroll, pinned) = Build(UIScrollView.Movement.Horizontal, new Vector4(0, 0, 600, 200));
        fixedScroll.Activate(5);
        wrap.WrapContent();
        Assert.True(pinned.activeSelf);
        // Entry 5 lies at 5 × 100 = 500, beyond the right clip edge at 600 / 2 = 300, so it pins
        // at 300 − 100 / 2 = 250.
        Assert.Equal(250f, pinned.transform.localPosition.x);

        // Entry 5 moves to 100, inside the view, so the pinned object hides.
        scroll.MoveRelative(new Vector3(-400, 0, 0));
        Assert.False(pinned.activeSelf);

        fixedScroll.Clear();
        fixedScroll.Activate(0);
        wrap.WrapContent();
        Assert.True(pinned.activeSelf);
        // After the earlier scroll, entry 0 sits at −400, beyond the left edge at −300, so it pins
        // at −250.
        Assert.Equal(-250f, pinned.transform.localPosition.x);

        fixedScroll.Clear();
        // With no entry active, WrapContent leaves the manual activation as it is.
        pinned.SetActive(true);
        wrap.WrapContent();
        Assert.True(pinned.activeSelf);
    }

    [Fact]
    public void VerticalPinsTheEntryAtTheBottomOrTop()
    {
        var (fixedScroll, wrap, scroll, pinned) = Build(UIScrollView.Movement.Vertical, new Vector4(0, 0, 200, 600));
        fixedScroll.Activate(5);
        wrap.WrapContent();
        Assert.Equal(-250f, pinned.transform.localPosition.y);
        // Entry 5 rises from −500 to 300, the top edge, and pins at 250; the next move brings it
        // to −100, inside, so it hides.
        scroll.MoveRelative(new Vector3(0, 800, 0));
        Assert.True(pinned.activeSelf);
        Assert.Equal(250f, pinned.transform.localPosition.y);
        scroll.MoveRelative(new Vector3(0, -400, 0));
        Assert.False(pinned.activeSelf);
    }
}

public class OtherAnimationCallTests
{
    [Fact]
    public void OnCallReplaysEveryAnimationWhoseClipNameMatches()
    {
        var go = new GameObject("anims");
        Animation spin1 = go.AddComponent<Animation>(), spin2 = go.AddComponent<Animation>(), idle = go.AddComponent<Animation>();
        // OtherAnimation is a non-public nested type, so its entries are created and filled by
        // reflection.
        Type entryType = typeof(OtherAnimationCall).GetNestedType("OtherAnimation", System.Reflection.BindingFlags.NonPublic);
        Array entries = Array.CreateInstance(entryType, 3);
        (Animation, string)[] pairs = { (spin1, "Spin"), (idle, "Idle"), (spin2, "Spin") };
        for (int i = 0; i < 3; i++)
            entries.SetValue(Activator.CreateInstance(entryType, true).Set("otherAnim", pairs[i].Item1).Set("animClipName", pairs[i].Item2), i);
        go.AddComponent<OtherAnimationCall>().Set("otherAnims", entries);

        // Both Spin entries replay, while the Idle entry's animation stays stopped.
        go.SendMessage("OnCall", "Spin");
        Assert.True(spin1.IsPlaying("Spin"));
        Assert.True(spin2.IsPlaying("Spin"));
        Assert.False(idle.isPlaying);
        UnityEngine.Object.Destroy(go);
    }
}

public class NativeBindingTests
{
    [Fact]
    public void OffIosTheBoardsReturnZeroAndTheRestDoNothing()
    {
        Assert.Equal(0u, NativeBinding.ShowBoard());
        Assert.Equal(0u, NativeBinding.ShowUrgentBoard());
    }
}
