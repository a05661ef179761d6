/*
 * Checks the reward-centre popup with the offerwall: timed free chips, the stepped video chain,
 * targeted-ad consent and offerwall failures. Open builds an account from its arguments (consent
 * level, video step, time to the chain reset and how long ago each period reward was claimed),
 * serves it, shows the panel, runs until idle and advances a frame. Click runs idle, then a frame,
 * then idle again, because some answers land only on the next frame. Every test closes all popups
 * before it opens the panel again.
 */
using System.Linq;
using TableHeader;
using TapjoyUnity;
using UnityEngine;
using Xunit;

public class RewardCenterTests
{
    /// <summary>
    /// Replaced by each Open; the helpers read fields from it by name.
    /// </summary>
    static PanelPopupRewardCenterOfferwall2 m_panel;

    // Free chips (RewardCenter 1, 4 h) claimed chipAgo; FreeChipVideo (2, 4 h) and Video (4, 30 min) claimed 1 h ago.
    static void Open(string chipAgo = "05:00:00", int consent = 2, int step = 1, string resetIn = "03:00:00", string videoChipAgo = "01:00:00")
    {
        // resetIn and the claimed-ago values are TimeSpan strings, so "-00:01:00" puts the chain
        // reset one minute in the past.
        World.Serve("{ \"sessionId\": 95, \"privacyPolicy\": " + consent + ", \"progressiveVideoStep\": " + step + ", \"progressiveVideoResetIn\": \"" + resetIn
            + "\", \"periodRewards\": [ { \"tableId\": 1, \"claimedAgo\": \"" + chipAgo + "\" }, { \"tableId\": 2, \"claimedAgo\": \"" + videoChipAgo
            + "\" }, { \"tableId\": 4, \"claimedAgo\": \"01:00:00\" } ] }");
        m_panel = Singleton<PopupUI>.Instance.GetPanel<PanelPopupRewardCenterOfferwall2>("PanelPopupRewardCenterOfferwall2");
        UIPopupPanelManager.PlayPopup(m_panel);
        World.RunUntilIdle();
        EngineLoop.Frame();     // Tapjoy's connect, asked on the server group's answer, lands
    }

    static GameObject Obj(string field) { return (GameObject)m_panel.Get(field); }
    static GameObject[] Objs(string field) { return (GameObject[])m_panel.Get(field); }
    static void Click(GameObject btn) { btn.GetComponent<UIEventListener>().onClick(btn); World.RunUntilIdle(); EngineLoop.Frame(); World.RunUntilIdle(); }
    static UIPopupPanel Top { get { return UIPopupPanelManager.TopPanel; } }
    static string Message(UIPopupPanel popup) { return ((UILabel)popup.Get("labelMessage")).text; }

    static void Close()
    {
        while (Top != null) Top.Out();
    }

    [Fact]
    public void FreeChipsAreClaimedWhileDueAndCountedDownWhileWaiting()
    {
        // Claimed 5 hours ago against a 4-hour period, the free chips are due.
        Open(videoChipAgo: "05:00:00");
        Assert.True(Obj("btnReward").activeSelf);
        Assert.Equal("Get 1000 chips", ((UILabel)m_panel.Get("labelRewardChip")).text);
        Click(Obj("btnReward"));
        Assert.IsType<PanelPopupRewardType>(Top);
        // Claiming hides the reward centre behind the reward-type popup.
        Assert.False(m_panel.gameObject.activeSelf);
        Close();

        UIPopupPanelManager.PlayPopup(m_panel);
        Assert.True(Obj("btnWait").activeSelf);
        EngineLoop.Wait(1);
        // After a claim the full 4-hour wait restarts, so one second later the timer reads
        // 03:59:5x.
        Assert.StartsWith("03:59:5", ((UILabel)m_panel.Get("labelTimer")).text);
        Close();
    }

    [Fact]
    public void AnEarlyClaimReturnsToWaiting()
    {
        Open(chipAgo: "05:00:00");
        // Claiming directly first makes the button's claim arrive early. It is refused and the
        // panel falls back to waiting.
        Singleton<GameObjectNetworkFrame>.Instance.RequestRecvPeriodReward(1);
        Click(Obj("btnReward"));
        Assert.True(Obj("btnWait").activeSelf);
        Assert.False(Obj("btnReward").activeSelf);
        Assert.Same(m_panel, Top);
        Close();
    }

    [Fact]
    public void VideoStepsShowRewardsAndTheCurrentOneIsClaimed1Based()
    {
        Open(step: 1);
        // At step 1 the first video is cleared, the second is open, and the third and fourth are
        // locked.
        Assert.Equal(new[] { "1,000 Chips!", "2,000 Chips!", "5 Cash!", "5,000 Chips!" }, ((UILabel[])m_panel.Get("labelVideo")).Select(l => l.text));
        Assert.Equal(new[] { false, true, true, true }, Objs("btnVideo").Select(b => b.activeSelf));
        Assert.Equal(new[] { true, false, false, false }, Objs("btnVideoClear").Select(b => b.activeSelf));
        Assert.Equal(new[] { false, false, true, true }, Objs("btnVideoLock").Select(b => b.activeSelf));
        // A later video tapped out of order opens nothing.
        Click(Objs("btnVideo")[3]);
        Assert.Same(m_panel, Top);
        Click(Objs("btnVideo")[1]);
        Assert.Equal("2,000 Chips", ((UILabel)Assert.IsType<PanelPopupRewardComplete>(Top).Get("labelReward")).text);
        // Index 1 is video 2, so the sequence becomes 2 after the claim.
        Assert.Equal(2, Singleton<GlobalData>.Instance.SequenceID());
        Assert.True(Objs("btnVideoClear")[1].activeSelf);
        Close();
    }

    [Fact]
    public void EachVideoErrorCodeShowsItsMessageAndAResetOnStepOneIsRetried()
    {
        Open(step: 2);
        // Asking for video 4 at step 2 skips video 3, which is refused.
        Singleton<GameObjectNetworkFrame>.Instance.RequestRewardProgressiveVideoAD(4);
        World.RunUntilIdle();
        Assert.Equal("Please watch the videos in order.", Message(Top));
        Close();

        Open(step: 4);
        Assert.All(Objs("btnVideoClear"), c => Assert.True(c.activeSelf));
        // At step 4 every video is cleared, so video 5 gets the daily-limit message.
        Singleton<GameObjectNetworkFrame>.Instance.RequestRewardProgressiveVideoAD(5);
        World.RunUntilIdle();
        Assert.Equal("You have watched every video today.", Message(Top));
        Close();

        Open(step: 2, resetIn: "00:00:01");
        // Sleeping 1.1 s takes the reset 1 s ahead into the past before the tap.
        System.Threading.Thread.Sleep(1100);
        Click(Objs("btnVideo")[2]);
        Assert.Equal("The video chain has started again.", Message(Top));
        Close();

        Open(step: 0, resetIn: "00:00:01");
        System.Threading.Thread.Sleep(1100);
        // At step 0 the reset is retried and the first video is rewarded, leaving the sequence at
        // 1.
        Click(Objs("btnVideo")[0]);
        Assert.IsType<PanelPopupRewardComplete>(Top);
        Assert.Equal(1, Singleton<GlobalData>.Instance.SequenceID());
        Close();
    }

    [Fact]
    public void PastTheResetTimeOneRefreshIsAskedAndItsNoticeRedraws()
    {
        Open(step: 3, resetIn: "-00:01:00");
        // The one-second wait lets the panel notice that the reset time has passed and ask for a
        // refresh. Its answer resets the sequence to 0 and relocks videos 2 to 4.
        EngineLoop.Wait(1);
        World.RunUntilIdle();
        Assert.Equal(0, Singleton<GlobalData>.Instance.SequenceID());
        Assert.Equal(new[] { false, true, true, true }, Objs("btnVideoLock").Select(b => b.activeSelf));
        Close();
    }

    [Fact]
    public void BeforeConsentTheTargetedAdPopupAsksAndItsAnswerResumesTheOfferwall()
    {
        Open(consent: 0);
        Click(Obj("btnOfferwall"));
        var ask = Assert.IsType<PanelPopupTargetedAd>(Top);
        // show_policy_type records which action the consent answer should resume.
        Assert.Equal(GlobalData.ShowPolicyType.Offerwall, Singleton<GlobalData>.Instance.show_policy_type);
        Click((GameObject)ask.Get("btnYes"));
        // Resumed: the offerwall was shown and dismissed, which restores the music and the touch block.
        Assert.Equal(2, Singleton<GlobalData>.Instance.privacy_policy);
        Assert.False(Singleton<PopupUI>.Instance.IsTouchDefence);
        Assert.Equal("BGM_LOBBY", MonoSingleton<SoundManager>.Instance.GetSourceBGM.clip.name);
        Close();

        Open(consent: 0);
        // The video path records Ad, and answering No shows the consent message instead.
        Click(Objs("btnVideo")[1]);
        Assert.Equal(GlobalData.ShowPolicyType.Ad, Singleton<GlobalData>.Instance.show_policy_type);
        Click((GameObject)Assert.IsType<PanelPopupTargetedAd>(Top).Get("btnNo"));
        Assert.Equal("Without your consent no targeted ads can be shown.", Message(Top));
        Close();

        var config = TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "ConsentTargetedVideoAdOfferWallAfterNo");
        // With this flag set, a No still resumes the offerwall: the panel stays on top, consent is
        // stored as 1 and the block is lifted.
        config.Value1 = "1";
        try
        {
            Open(consent: 0);
            Click(Obj("btnOfferwall"));
            Click((GameObject)Assert.IsType<PanelPopupTargetedAd>(Top).Get("btnNo"));
            Assert.Same(m_panel, Top);
            Assert.Equal(1, Singleton<GlobalData>.Instance.privacy_policy);
            Assert.False(Singleton<PopupUI>.Instance.IsTouchDefence);
        }
        finally { config.Value1 = "0"; Close(); }
    }

    [Fact]
    public void AFailedOfferwallRequestShowsTheNoAdMessage()
    {
        Open();
        TJPlacement.failNextRequest = true;
        // Console output is captured to check the ping-wait log line, then restored in the finally
        // even if the click throws.
        var log = new System.IO.StringWriter();
        System.IO.TextWriter console = System.Console.Out;
        System.Console.SetOut(log);
        try { Click(Obj("btnOfferwall")); }
        finally { System.Console.SetOut(console); }
        Assert.Equal("There is no ad to show right now.", Message(Top));
        Assert.False(Singleton<PopupUI>.Instance.IsTouchDefence);
        // The music stopped on the tap and the extended ping wait come back, as on dismiss.
        Assert.True(MonoSingleton<SoundManager>.Instance.GetSourceBGM.isPlaying);
        // The tap had extended the ping wait; the failure puts it back to normal.
        Assert.Contains("GameServer: ping wait normal", log.ToString());
        Close();
    }

    [Fact]
    public void TheVideoRewardClaimOpensRewardAgainAndPostsTheEvent()
    {
        Open(consent: 0);
        Click(Objs("btnVideo")[1]);
        var log = new System.IO.StringWriter();
        System.IO.TextWriter console = System.Console.Out;
        System.Console.SetOut(log);
        // The captured console holds the analytics line posted for the claimed video.
        try { Click((GameObject)Assert.IsType<PanelPopupTargetedAd>(Top).Get("btnYes")); }
        finally { System.Console.SetOut(console); }
        Assert.Equal("500 Chips", ((UILabel)Assert.IsType<PanelPopupRewardAgain>(Top).Get("labelReward")).text);
        // The reward-again popup replaces the hidden reward centre, offering 500 chips.
        Assert.False(m_panel.gameObject.activeSelf);
        Assert.Contains("Goliath: video_ad {reward_type=Video, action=get_reward, goods_type=Chip, amount=500}", log.ToString());
        Close();
    }
}
