using System;
using System.Collections.Generic;
using com.simple.customactivity;
using TableHeader;
using UnityEngine;
using Xunit;

public class LocalPushTests
{
    static SortedDictionary<int, LocalPush.Notification> Pending { get { return LocalPush.GetInstance().pending; } }

    static void Serve(string nickname = "Robin", string socialId = "fb-1", int stamina = 2, string chipAgo = "01:00:00", string rouletteAgo = "02:00:00", int group = 0, int? sagaStamina = 1)
    {
        string rewards = "";
        if (chipAgo != null) rewards += "{ \"tableId\": 1, \"claimedAgo\": \"" + chipAgo + "\" },";
        if (rouletteAgo != null) rewards += "{ \"tableId\": 3, \"claimedAgo\": \"" + rouletteAgo + "\" },";
        World.Serve("{ \"sessionId\": 9, \"nickname\": \"" + nickname + "\", \"socialId\": \"" + socialId + "\", \"stamina\": " + stamina
            + ", \"staminaAgo\": \"00:10:00\", \"challengeHeartTestGroup\": " + group + ", \"periodRewards\": [" + rewards.TrimEnd(',') + "] }");
        if (sagaStamina.HasValue)
            PlayerPrefs.SetString("SagaData", "{\"stamina\":" + sagaStamina + ",\"recovertime\":" + DateTime.UtcNow.AddMinutes(-5).Ticks + "}");
        else
            PlayerPrefs.DeleteKey("SagaData");
        EngineLoop.ApplicationPause(false);
    }

    static void AssertDelay(int id, double expectedSeconds)
    {
        Assert.True(Pending.ContainsKey(id), "reminder " + id + " not scheduled");
        Assert.InRange(Pending[id].seconds, expectedSeconds - 5, expectedSeconds);
    }

    [Fact]
    public void PauseSchedulesEachReminderResumeCancelsThemAndQuitSchedulesAgain()
    {
        Serve();
        EngineLoop.ApplicationPause(true);
        Assert.Equal(13, Pending.Count);
        AssertDelay(1, 80 * 60);            // 30 - 10 + 2 x 30 minutes of stamina
        AssertDelay(2, 35 * 60);            // 20 - 5 + 20 minutes of saga hearts
        AssertDelay(3, 3 * 3600);           // free chips: 4 h period, claimed 1 h ago
        AssertDelay(4, 6 * 3600);           // free roulette: 8 h period, claimed 2 h ago
        AssertDelay(5, 22 * 3600);          // follow-up 1 day after the claim
        AssertDelay(13, (21 * 24 - 2) * 3600);
        Assert.Equal("Robin, your stamina is full again. Time to race!", Pending[1].message);

        EngineLoop.ApplicationPause(false);
        Assert.Empty(Pending);

        var go = new GameObject("second");
        go.AddComponent<LocalPushManager>();
        UnityEngine.Object.Destroy(go);
        Assert.Equal(13, Pending.Count);
        EngineLoop.ApplicationPause(false);
    }

    [Fact]
    public void SwitchedOffReminderIsNotScheduled()
    {
        Serve();
        var row = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "TimeraceLocalPushOnOff");
        row.Value1 = 0;
        try
        {
            EngineLoop.ApplicationPause(true);
            Assert.False(Pending.ContainsKey(1));
            Assert.True(Pending.ContainsKey(3));
        }
        finally { row.Value1 = 1; EngineLoop.ApplicationPause(false); }
    }

    [Fact]
    public void NothingIsScheduledWhenNoConditionHolds()
    {
        Serve(stamina: 5, chipAgo: null, rouletteAgo: "09:00:00", sagaStamina: null);
        EngineLoop.ApplicationPause(true);
        Assert.Empty(Pending);
        Serve(sagaStamina: 3);
        EngineLoop.ApplicationPause(true);
        Assert.False(Pending.ContainsKey(2));
        EngineLoop.ApplicationPause(false);
    }

    [Fact]
    public void GuestsAndPlayersWithoutNicknameGetThePlainText()
    {
        Serve(socialId: "");
        EngineLoop.ApplicationPause(true);
        Assert.Equal("Free chips are waiting for you.", Pending[3].message);
        Assert.Equal("Your free daily spin is waiting (reminder 1).", Pending[5].message);
        Serve(nickname: "");
        EngineLoop.ApplicationPause(true);
        Assert.Equal("The free roulette is ready to spin.", Pending[4].message);
        EngineLoop.ApplicationPause(false);
    }

    [Fact]
    public void FollowUpAlreadyPastIsSkipped()
    {
        World.Boot();
        var row = TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "FreeDailySpinPush01");
        string old = row.Value1;
        row.Value1 = "00:30:00";
        try
        {
            Serve(rouletteAgo: "01:00:00");
            EngineLoop.ApplicationPause(true);
            Assert.False(Pending.ContainsKey(5));
            Assert.True(Pending.ContainsKey(6));
        }
        finally { row.Value1 = old; EngineLoop.ApplicationPause(false); }
    }

    [Fact]
    public void ChallengeTestGroupOneTakesTheBCycle()
    {
        Serve(group: 1);
        EngineLoop.ApplicationPause(true);
        AssertDelay(2, 15 * 60);            // 10 - 5 + 10 minutes
        EngineLoop.ApplicationPause(false);
    }
}
