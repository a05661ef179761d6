using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Prime31;
using UnityEngine;
using Xunit;
using Evt = PlayGameManager.eAchievementEvent;

public class AchievementTests : IDisposable
{
    PlayGameManager m;

    // A run of the game after the boot's own first-run sign-in, with the player signed out.
    void Run(bool firstRun = false)
    {
        World.Boot();
        EngineLoop.Wait(0.6f);
        PlayGameServices.signOut();
        if (firstRun) PlayerPrefs.DeleteKey("PlayGameLogined"); else PlayerPrefs.SetInt("PlayGameLogined", 1);
        Dispose();
        m = new GameObject("PlayGameManager").AddComponent<PlayGameManager>();
        EngineLoop.Frame();
    }

    void SignedIn() { Run(); m.LoginPlayGame(); EngineLoop.Frame(); }

    List<string> Queue { get { return (List<string>)m.Get("m_arrSendAchievement"); } }
    int Step(string id) { return ((Dictionary<string, PlayGameManager.iAchievement>)m.Get("m_dicAchievement"))[id].currstep; }
    static GPGAchievementMetadata Service(string id) { return PlayGameServices.getAllAchievementMetadata().Single(a => a.achievementId == id); }
    static void Frames(int n) { for (; n > 0; n--) EngineLoop.Frame(); }

    public void Dispose() { if (m != null) UnityEngine.Object.Destroy(m.gameObject); }

    [Fact]
    public void FirstRunSignsInAfterHalfASecondLaterRunsDoNot()
    {
        Run(firstRun: true);
        Assert.True(PlayerPrefs.HasKey("PlayGameLogined"));
        EngineLoop.Wait(0.4f);
        Assert.False(PlayGameServices.isSignedIn());
        EngineLoop.Wait(0.2f);
        Assert.True(PlayGameServices.isSignedIn());

        Run();
        EngineLoop.Wait(1f);
        Assert.False(PlayGameServices.isSignedIn());
    }

    [Fact]
    public void IncrementQueuesEachTierBelowItsTargetAndSendsOneAtATime()
    {
        SignedIn();
        m.AchievementIncrement(Evt.WinClassic);
        // The one-step tier went first, as an unlock; the others wait for its answer.
        Assert.Equal(new[] { "<ACHIEVEMENT_ID_02>", "<ACHIEVEMENT_ID_03>" }, Queue);
        Assert.True(Service("<ACHIEVEMENT_ID_01>").lastUpdatedTimestamp > 0);
        Assert.Equal(0, Service("<ACHIEVEMENT_ID_02>").completedSteps);
        EngineLoop.Frame();
        Assert.Single(Queue);
        Frames(2);
        Assert.Empty(Queue);
        Assert.Equal(1, Service("<ACHIEVEMENT_ID_03>").completedSteps);
        Assert.Equal(new[] { 1, 1, 1 }, new[] { "<ACHIEVEMENT_ID_01>", "<ACHIEVEMENT_ID_02>", "<ACHIEVEMENT_ID_03>" }.Select(Step));

        m.AchievementIncrement(Evt.WinClassic);
        Assert.Equal(new[] { "<ACHIEVEMENT_ID_03>" }, Queue);
        Frames(2);
        Assert.Equal(2, Step("<ACHIEVEMENT_ID_03>"));
    }

    [Fact]
    public void FailedRequestsAlsoSendTheNext()
    {
        SignedIn();
        PlayGameServices.signOut();
        m.AchievementIncrement(Evt.WinRush);
        Assert.Equal(2, Queue.Count);
        EngineLoop.Frame();
        Assert.Single(Queue);
        EngineLoop.Frame();
        Assert.Empty(Queue);
        Assert.Equal(0, Service("<ACHIEVEMENT_ID_05>").lastUpdatedTimestamp);
    }

    [Fact]
    public void EventsBeforeSignInAreDropped()
    {
        Run();
        m.AchievementIncrement(Evt.PremiumRoulettle);
        Assert.Empty(Queue);
        Assert.Equal(0, Step("<ACHIEVEMENT_ID_10>"));
    }

    [Fact]
    public void ShowAchievementUISignsInFirst()
    {
        Run();
        int shown = PlayGameServices.achievementsShown;
        m.ShowAchievementUI();
        Assert.Equal(shown, PlayGameServices.achievementsShown);
        EngineLoop.Frame();
        Assert.True(PlayGameServices.isSignedIn());
        Assert.Equal(shown + 1, PlayGameServices.achievementsShown);
        m.ShowAchievementUI();
        Assert.Equal(shown + 2, PlayGameServices.achievementsShown);
    }

    [Fact]
    public void MetadataOnSignInMovesFinishedTiersToTheirTarget()
    {
        SignedIn();
        m.AchievementIncrement(Evt.FreeRoulettle);
        Frames(3);

        SignedIn();
        // The service keeps no steps for a one-step achievement, only the time it was unlocked.
        Assert.Equal(0, Service("<ACHIEVEMENT_ID_07>").completedSteps);
        Assert.Equal(new[] { 1, 1, 1 }, new[] { "<ACHIEVEMENT_ID_07>", "<ACHIEVEMENT_ID_08>", "<ACHIEVEMENT_ID_09>" }.Select(Step));
        m.AchievementIncrement(Evt.FreeRoulettle);
        Assert.Equal(new[] { "<ACHIEVEMENT_ID_09>" }, Queue);
    }
}

public class InAppTests
{
    static bool? s_bootInventory;

    // Watches the boot's inventory query from before any test boots the game.
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void WatchBoot() { InAppManager.OnCheckInventoryCompleteEvent += r => s_bootInventory ??= r; }

    [Fact]
    public void BootQueriesTheStoreAndSetsTapjoyFromTheSettings()
    {
        World.Boot();
        Assert.True(s_bootInventory);
        Assert.Equal("RewardCenter_Dev", TapjoyManager.Instance.TJPlacementName);
    }
}

public class EngineScriptTests
{
    [Fact]
    public void SetTapjoyGivesEachServerTypeItsPlacementAndKeyOnceAnInstanceIsAwake()
    {
        World.Boot();
        UnityEngine.Object.Destroy(TapjoyManager.Instance.gameObject);
        var go = new GameObject("TapjoyManager");
        go.SetActive(false);
        var t = go.AddComponent<TapjoyManager>();
        t.SetTapjoy(TapjoyManager.serverType.LIVE);
        Assert.Null(t.TJSDKKey);

        go.SetActive(true);
        Assert.Same(t, TapjoyManager.Instance);
        Assert.Equal(new[]
        {
            "RewardCenter_Dev <TAPJOY_SDK_KEY_DEV>", "RewardCenter <TAPJOY_SDK_KEY_DEV>", "AK Android Cash Offerwall <TAPJOY_SDK_KEY_QA>",
            "AK Android Cash Offerwall <TAPJOY_SDK_KEY_REVIEW>", "AK Android Cash Offerwall <TAPJOY_SDK_KEY_LIVE>",
        }, Enum.GetValues<TapjoyManager.serverType>().Select(type => { t.SetTapjoy(type); return t.TJPlacementName + " " + t.TJSDKKey; }));
        t.SetTapjoy(TapjoyManager.serverType.DEV);
    }

    [Fact]
    public void RandomGeneratorRepeatsForTheSameSeedAndWraps()
    {
        RandomGenerator a = new RandomGenerator(), b = new RandomGenerator();
        a.Init(7, 3);
        b.Init(7, 3);
        float[] values = { a.GetRange(0f, 1f), a.GetRange(0f, 1f), a.GetRange(0f, 1f) };
        Assert.Equal(values, new[] { b.GetRange(0f, 1f), b.GetRange(0f, 1f), b.GetRange(0f, 1f) });
        Assert.Equal(values[0], a.GetRange(0f, 1f));
    }

    [Fact]
    public void RandomGeneratorRanges()
    {
        var probe = new RandomGenerator();
        probe.Init(11, 3);
        float[] v = { probe.GetRange(0f, 1f), probe.GetRange(0f, 1f), probe.GetRange(0f, 1f) };
        var g = new RandomGenerator();
        g.Init(11, 3);
        Assert.Equal(v[0] * 10f + 5f, g.GetRange(5f, 15f), 4);
        Assert.Equal(Mathf.FloorToInt(v[1] * 10f), g.GetRange(0, 10));
        // By position (4 wraps to 1), leaving the next read at the third value.
        Assert.Equal(Mathf.FloorToInt(v[1] * 4f + 2f), g.GetRange(4, 2, 6));
        Assert.Equal(v[2], g.GetRange(0f, 1f));
    }

    [Fact]
    public void ResolutionScaleTakesTheFirstEntryOfTheScreensRatioInEitherOrientation()
    {
        Type dataType = typeof(ResolutionScaleCtrl).GetNestedType("TargetData", BindingFlags.NonPublic);
        Array data = Array.CreateInstance(dataType, 3);
        (int w, int h, float scale)[] entries = { (4, 3, 2f), (16, 9, 3f), (1920, 1080, 4f) };
        for (int i = 0; i < entries.Length; i++)
            data.SetValue(Activator.CreateInstance(dataType).Set("width", entries[i].w).Set("height", entries[i].h).Set("targetScale", Vector3.one * entries[i].scale), i);
        float ScaleAt(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
            Transform target = new GameObject("target").transform;
            var go = new GameObject("ctrl");
            go.SetActive(false);
            go.AddComponent<ResolutionScaleCtrl>().Set("targetTrans", new[] { target }).Set("data", data);
            go.SetActive(true);
            return target.localScale.x;
        }
        try
        {
            Assert.Equal(3f, ScaleAt(1080, 1920));
            Assert.Equal(1f, ScaleAt(1000, 1000));
        }
        finally { Screen.width = 1280; Screen.height = 720; }
    }

    [Fact]
    public void RenderTextureAspectCentresTheWidgetsShareOfTheTexture()
    {
        var tex = new GameObject("rt").AddComponent<UITexture>();
        tex.width = 300;
        tex.height = 600;
        tex.gameObject.AddComponent<RenderTextureAspectCtrl>();
        EngineLoop.Frame();
        Assert.Equal((0.25f, 0.5f), (tex.uvRect.x, tex.uvRect.width));
    }

    [Fact]
    public void RefreshShaderReassignsTheShaderFoundByName()
    {
        var r = new GameObject("r").AddComponent<Renderer>();
        Shader old = Shader.Find("Unlit/Transparent Colored");
        r.sharedMaterial = new Material { shader = old };
        r.gameObject.AddComponent<RefreshShader>();
        EngineLoop.Frame();
        Assert.NotSame(old, r.sharedMaterial.shader);
        Assert.Equal(old.name, r.sharedMaterial.shader.name);
    }

    [Fact]
    public void ConstraintLiftsItsTypesDataAboveTheColliderWhileTheRuleHolds()
    {
        var root = new GameObject("ctrl");
        UIPanel Child(string name, int depth, UIObjectConstraintCtrler.Type? type)
        {
            var go = new GameObject(name);
            go.transform.parent = root.transform;
            var p = go.AddComponent<UIPanel>();
            p.depth = depth;
            if (type.HasValue) go.AddComponent<UIObjectConstraintData>().Set("applyType", type.Value);
            return p;
        }
        UIPanel collider = Child("collider", 10, null);
        UIPanel level = Child("level", 3, UIObjectConstraintCtrler.Type.Level), mode = Child("mode", 4, UIObjectConstraintCtrler.Type.Mode);
        var ctrl = root.AddComponent<UIObjectConstraintCtrler>().Set("uiCollider", collider).Set("applyType", UIObjectConstraintCtrler.Type.Level);
        collider.gameObject.SetActive(false);
        ctrl.ExecuteConstraint(3);
        Assert.False(collider.gameObject.activeSelf);

        ctrl.Activate(v => v > 100);
        UIPanel late = Child("late", 5, UIObjectConstraintCtrler.Type.Level);
        ctrl.Activate(v => v < 5);
        ctrl.ExecuteConstraint(3);
        Assert.True(collider.gameObject.activeSelf);
        Assert.Equal((11, 4, 5), (level.depth, mode.depth, late.depth));

        level.depth = 7;
        ctrl.ExecuteConstraint(2);
        Assert.Equal(7, level.depth);
        ctrl.ExecuteConstraint(9);
        Assert.False(collider.gameObject.activeSelf);
        Assert.Equal(3, level.depth);
    }
}
