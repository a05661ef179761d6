/*
 * Exercises the roulette minigame popup: the wheel it opens on, the premium price label, free and
 * premium spins paid by period claim, ticket, chips or in-app purchase, failure messages and exit.
 * Open serves an account with chips, cash, counts of tickets 9001 and 9002, and the time since the
 * free roulette was claimed, signs out of the play-games service and shows the panel. Click runs
 * the world until idle after each tap, and EngineLoop.Wait lets spin and collect animations
 * finish. WithPremiumStore repoints roulette row 2 at another store row for one callback, then
 * restores it and closes every popup.
 */
using System.Linq;
using Prime31;
using TableHeader;
using UnityEngine;
using Xunit;

public class RouletteTests
{
    static PanelMinigameRoulette m_panel;

    // Free roulette (RewardCenter 3, 8 h period) claimed `ago`; tickets 9001 (free) / 9002 (premium).
    static GameServer.GameServer m_server;

    /// <summary>
    /// Against the 8-hour period, "09:00:00" makes the free roulette due and "01:00:00" does not.
    /// </summary>
    static PanelMinigameRoulette Open(string ago, int freeTickets = 0, int goldTickets = 0, long chips = 5000, long cash = 0)
    {
        m_server = World.Serve("{ \"sessionId\": 90, \"nickname\": \"Ann\", \"chips\": " + chips + ", \"cash\": " + cash + ", \"items\": [ { \"tableId\": 9001, \"durable\": " + freeTickets
            + " }, { \"tableId\": 9002, \"durable\": " + goldTickets + " } ], \"periodRewards\": [ { \"tableId\": 3, \"claimedAgo\": \"" + ago + "\" } ] }");
        // Signed out (after the boot's first-run sign-in), so the spins count no achievements of
        // the play-games service's other tests.
        PlayGameServices.signOut();
        m_panel = Singleton<PopupUI>.Instance.GetPanel<PanelMinigameRoulette>("PanelMinigameRoulette");
        UIPopupPanelManager.PlayPopup(m_panel);
        return m_panel;
    }

    static GameObject Obj(string field) { return (GameObject)m_panel.Get(field); }
    static string Text(string field) { return ((UILabel)m_panel.Get(field)).text; }
    static string Reward(string field) { return ((UILabel)m_panel.Get(field).Get("labelReward")).text; }
    static void Click(string field) { Obj(field).GetComponent<UIEventListener>().onClick(Obj(field)); World.RunUntilIdle(); }
    static Player Me { get { return Singleton<UserManager>.Instance.LocalUser.playerData; } }
    /// <summary>
    /// Returns 0 when the item is missing, so a spent ticket and one never held read the same.
    /// </summary>
    static int Held(int item) { var i = Singleton<UserManager>.Instance.LocalUser.Items.Find(x => x.TableID == item); return i == null ? 0 : i.DurablePoint; }
    static UIPopupPanel Top { get { return UIPopupPanelManager.TopPanel; } }

    static void Close()
    {
        while (Top != null) Top.Out();
    }

    static void WithPremiumStore(int storeId, System.Action test)
    {
        World.Boot();
        // Row 2's StoreTableID decides how the premium wheel is paid for and priced.
        var row = TableManager.GetData<TableHeader_Roulette>(TableManager.TableType.Roulette, 2);
        int old = row.StoreTableID;
        row.StoreTableID = storeId;
        try { test(); } finally { row.StoreTableID = old; Close(); }
    }

    [Fact]
    public void OpensOnTheFreeWheelWhenDueOrWithATicketElseOnTheGoldWheelWithItsPrice()
    {
        Open("09:00:00");
        Assert.True(Obj("objFree").activeSelf);
        Close();
        // A free ticket opens the free wheel even before the period is due.
        Open("01:00:00", freeTickets: 1);
        Assert.True(Obj("objFree").activeSelf);
        Close();
        Open("01:00:00");
        Assert.True(Obj("objGold").activeSelf);
        Assert.False(Obj("objFree").activeSelf);
        // The premium wheel is sold in-app, at the store's price.
        Assert.Equal("$0.99", Text("labelGoldPrice"));
        Close();
    }

    [Fact]
    public void GoldPriceIsChipsOrCashForGameMoneyRowsAndFreeChanceWithATicket()
    {
        // Store rows 301 and 303 are game-money rows, so their prices show as bare numbers.
        WithPremiumStore(301, () => { Open("01:00:00"); Assert.Equal("3000", Text("labelGoldPrice")); });
        WithPremiumStore(303, () => { Open("01:00:00"); Assert.Equal("10", Text("labelGoldPrice")); });
        Open("01:00:00", goldTickets: 1);
        // A premium ticket replaces the price with a free-chance label.
        Assert.Equal("Free chance!", Text("labelGoldPrice"));
        Close();
    }

    [Fact]
    public void FreeSpinClaimsThePeriodThenSpinsShowsTheResultAndCollectFlipsToGold()
    {
        Open("09:00:00");
        long chips = Me.Chip;
        Click("btnFreeSpin");
        Assert.Equal(0, Held(9001));
        var claim = Singleton<GameObjectNetworkFrame>.Instance.GetPeriodRewards.Single(p => p.TableID == 3);
        // The free spin claims the period, so its claim time is now within a minute of server
        // time.
        Assert.True(Singleton<GlobalData>.Instance.GetServerTime() - claim.LastUpdatedTime < System.TimeSpan.FromMinutes(1));
        Assert.NotEqual("", Reward("scriptFreeReward"));
        Assert.False(Obj("btnExit").activeSelf);
        var piece = (UIObjectRoulettePiece)m_panel.Get("freeRoulettePiece");
        // Pairs each win highlight with its piece label; exactly one must be lit, and it must
        // match the shown reward.
        var won = ((GameObject[])piece.Get("objWins")).Select((w, i) => (w.activeSelf, ((UILabel[])piece.Get("labelPieces"))[i].text)).Where(w => w.Item1).ToArray();
        Assert.Equal(Reward("scriptFreeReward"), Assert.Single(won).Item2);

        EngineLoop.Wait(1);
        // Exit stays hidden while the wheel spins and shows again after one second.
        Assert.True(Obj("btnExit").activeSelf);
        Click("btnFreeCollect");
        EngineLoop.Wait(2);
        // After collecting, the free roulette is no longer due, so the wheel flips to gold.
        Assert.True(Obj("objGold").activeSelf);
        Assert.False(Obj("objFree").activeSelf);
        Close();
    }

    [Fact]
    public void FreeSpinWithATicketSpinsAtOnceWithoutClaiming()
    {
        Open("01:00:00", freeTickets: 2);
        Click("btnFreeSpin");
        // A ticket is spent (2 becomes 1), and the period is not claimed: its claim time stays
        // over 59 minutes old.
        Assert.Equal(1, Held(9001));
        var claim = Singleton<GameObjectNetworkFrame>.Instance.GetPeriodRewards.Single(p => p.TableID == 3);
        Assert.True(Singleton<GlobalData>.Instance.GetServerTime() - claim.LastUpdatedTime > System.TimeSpan.FromMinutes(59));
        Assert.NotEqual("", Reward("scriptFreeReward"));
        Close();
    }

    [Fact]
    public void PremiumSpinBuysAChipRowOrSpendsATicketAndCollectReturnsTheWheelToIdle()
    {
        WithPremiumStore(301, () =>
        {
            Open("01:00:00", chips: 5000);
            Click("btnGoldSpin");
            Assert.Equal(0, Held(9002));
            // 5000 chips minus the 3000 price leaves 2000, so what remains above that is the
            // prize, one of the listed amounts.
            Assert.Contains(Me.Chip - 2000, new long[] { 0, 5000, 10000, 20000, 50000 });
            Assert.NotEqual("", Reward("scriptGoldReward"));
            EngineLoop.Wait(1);
            Click("btnGoldCollect");
            EngineLoop.Wait(1);
            Assert.True(Obj("btnGoldSpin").activeSelf);
            Assert.Equal("3000", Text("labelGoldPrice"));
        });

        // A ticket spins whatever the chips.
        Open("01:00:00", goldTickets: 1, chips: 100);
        Click("btnGoldSpin");
        Assert.Equal(0, Held(9002));
        // The ticket spin takes no chips, so anything above the starting 100 is the prize.
        Assert.Contains(Me.Chip - 100, new long[] { 0, 5000, 10000, 20000, 50000 });
        Assert.NotEqual("", Reward("scriptGoldReward"));
        Close();
    }

    [Fact]
    public void PremiumSpinShortOfChipsShowsThePurchaseError()
    {
        WithPremiumStore(301, () =>
        {
            // 100 chips are below the 3000 price, so the spin fails and no chips are taken.
            Open("01:00:00", chips: 100);
            Click("btnGoldSpin");
            var message = Assert.IsType<PanelPopupMessage>(Top);
            Assert.Equal("The purchase could not be completed.", ((UILabel)message.Get("labelMessage")).text);
            Assert.Equal(100, Me.Chip);
        });
    }

    [Fact]
    public void AnUnpaidOrRefusedInAppPurchaseShowsTheErrorReleasesTheBlockAndGrantsNothing()
    {
        Open("01:00:00");
        // Without an accepted payment the in-app purchase fails, and Escape returns to the idle
        // wheel with nothing granted.
        Click("btnGoldSpin");
        var message = Assert.IsType<PanelPopupMessage>(Top);
        Assert.Equal("The purchase could not be completed.", ((UILabel)message.Get("labelMessage")).text);
        Assert.False(Singleton<PopupUI>.Instance.IsTouchDefence);
        UIPopupPanelManager.EventEscape();
        Assert.Same(m_panel, Top);
        Assert.True(Obj("btnGoldSpin").activeSelf);
        Assert.Equal((0, ""), (Held(9002), Reward("scriptGoldReward")));

        // A verification the server refuses (here, without a receipt) ends the same way.
        Singleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.INAPP);
        Singleton<GameObjectNetworkFrame>.Instance.RequestPurchaseItem(302, string.Empty, 0);
        World.RunUntilIdle();
        Assert.IsType<PanelPopupMessage>(Top);
        Assert.False(Singleton<PopupUI>.Instance.IsTouchDefence);
        Assert.Equal(0, Held(9002));
        Close();
    }

    [Fact]
    public void APaidInAppPurchaseIsVerifiedConsumedAndSpunThenReleasesTheBlock()
    {
        Open("01:00:00");
        // Payment acceptance is switched on only for this click and switched off in the finally.
        GoogleIAB.testPaymentAccepted = true;
        try
        {
            Click("btnGoldSpin");
            // The consume's answer may come on the frame after the server's verification.
            World.RunUntilIdle();
        }
        finally { GoogleIAB.testPaymentAccepted = false; }
        // The bought ticket was spent on the spin.
        Assert.NotEqual("", Reward("scriptGoldReward"));
        Assert.Equal(0, Held(9002));
        // The product id is cleared once the purchase is consumed.
        Assert.Equal(string.Empty, InAppManager.Instance.ActivatedProductID);
        Assert.False(Singleton<PopupUI>.Instance.IsTouchDefence);
        Close();
    }

    [Fact]
    public void AFailedReplyShowsTheMessageWhoseOkOrBackExits()
    {
        foreach (bool back in new[] { false, true })
        {
            Open("09:00:00");
            // The account's other device claims the free roulette first.
            var other = new Nettention.Proud.NetClient();
            other.Connect(new Nettention.Proud.NetConnectionParam { serverIP = "127.0.0.1", serverPort = (ushort)m_server.Port });
            other.Send(NetworkCommon.StaticUtil.Pack(ProudNetInfo.C_TO_GS_REQ_RECV_PERIOD_REWARD, new { tableID = 3 }));
            while (other.HasPending) { other.FrameMove(); System.Threading.Thread.Sleep(1); }
            other.Disconnect();
            Click("btnFreeSpin");
            var message = Assert.IsType<PanelPopupMessage>(Top);
            GameObject ok = (GameObject)message.Get("btnOK");
            // OK and Escape both close the roulette behind the message.
            if (back) UIPopupPanelManager.EventEscape(); else ok.GetComponent<UIEventListener>().onClick(ok);
            Assert.False(m_panel.gameObject.activeSelf);
            Close();
        }
    }

    [Fact]
    public void ExitPlaysTheEventOfTheStepAndEscapeWorksOnlyWhileExitShows()
    {
        Open("01:00:00");
        Click("btnExit");
        // Exit on an idle wheel closes it with no follow-up popup.
        Assert.Null(Top);

        Open("01:00:00", goldTickets: 1);
        Click("btnGoldSpin");
        // Escape is ignored while the wheel spins; after one second it works and plays the step's
        // event, here a shop.
        UIPopupPanelManager.EventEscape();
        Assert.Same(m_panel, Top);
        EngineLoop.Wait(1);
        UIPopupPanelManager.EventEscape();
        Assert.IsType<PanelPopupShop>(Top);
        Close();

        // After a free spin the After_FreeRoulette deal shows once a session.
        for (int i = 0; i < 2; i++)
        {
            Open("01:00:00", freeTickets: 1);
            Click("btnFreeSpin");
            EngineLoop.Wait(1);
            Click("btnExit");
            // The first round shows the shop; the second shows nothing.
            if (i == 0) Assert.IsType<PanelPopupShop>(Top); else Assert.Null(Top);
            Close();
        }
    }
}
