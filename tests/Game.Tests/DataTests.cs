using TableHeader;
using UnityEngine;
using Xunit;

public class IngameDataTests
{
    [Fact]
    public void BingoPresetPlaysBingoWithItsSetsAndTimers()
    {
        var d = IngameData.GetData(new TableHeader_BingoStagePreset { SetCount = 3, RoundArrowCount = 6, TurnTimeOutSec = 20, RoundTimeoutSec = 90 });
        Assert.Equal((CommonDefines.PlayRules.Bingo, 3, 2, 6, 20, 90, CommonDefines.TutorialType.None),
            (d.rule_type, d.max_round, d.max_team, d.fire_per_turn, d.turn_time, d.round_time, d.tuto_type));
    }

    [Fact]
    public void RandomPresetTakesRoundsFromArrowsAndRaceFromConcurrentTurns()
    {
        var race = IngameData.GetData(new TableHeader_RandomStagePreset { RoundArrowCount = 5, TurnType = Enum_TurnType.Concurrent, TurnTimeOutSec = 7, RoundTimeoutSec = 30 });
        Assert.Equal((CommonDefines.PlayRules.ShootingRace, 5, 1, 7, 30), (race.rule_type, race.max_round, race.fire_per_turn, race.turn_time, race.round_time));
        Assert.Equal(CommonDefines.PlayRules.MatchPoints, IngameData.GetData(new TableHeader_RandomStagePreset { TurnType = Enum_TurnType.Whole }).rule_type);
    }

    [Fact]
    public void PvPStageRuleComesFromRuleAndTurnType()
    {
        var bingo = IngameData.GetData(new TableHeader_PvPStageInfo_New3 { RuleType = Enum_PlayRuleType.Bingo, SetCount = 4, RoundArrowCount = 3 });
        Assert.Equal((CommonDefines.PlayRules.Bingo, 4, 3), (bingo.rule_type, bingo.max_round, bingo.fire_per_turn));
        // The shipped stages: the rush list's concurrent stage races, a single-turn one plays match points.
        World.Boot();
        var rush = IngameData.GetData(TableManager.GetData<TableHeader_PvPStageInfo_New3>(TableManager.TableType.PvPStageInfo_New3, 6));
        Assert.Equal((CommonDefines.PlayRules.ShootingRace, 1, 20, 60), (rush.rule_type, rush.max_round, rush.fire_per_turn, rush.round_time));
        var single = IngameData.GetData(TableManager.GetData<TableHeader_PvPStageInfo_New3>(TableManager.TableType.PvPStageInfo_New3, 3));
        Assert.Equal((CommonDefines.PlayRules.MatchPoints, 3, 6, 10), (single.rule_type, single.max_round, single.fire_per_turn, single.turn_time));
        Assert.Equal(CommonDefines.PlayRules.MatchPoints, IngameData.GetData(new TableHeader_PvPStageInfo_New3 { RuleType = Enum_PlayRuleType.Challenge }).rule_type);
    }

    [Fact]
    public void ChallengeConstraintGivesRoundTimeOrShotCount()
    {
        var timed = IngameData.GetData(new TableHeader_ChallengeData { ConstraintType = Enum_ConstraintType.Time, ConstraintValue = 60 });
        Assert.Equal((CommonDefines.PlayRules.Stage, 1, 60, 0), (timed.rule_type, timed.max_team, timed.round_time, timed.fire_per_turn));
        var counted = IngameData.GetData(new TableHeader_ChallengeData { ConstraintType = Enum_ConstraintType.Count, ConstraintValue = 10 });
        Assert.Equal((0, 10), (counted.round_time, counted.fire_per_turn));
    }

    [Fact]
    public void SagaConstraintGivesRoundTimeOrShotCount()
    {
        var timed = IngameData.GetData(new TableHeader_ChallengeSagaData { ConstraintType = Enum_ConstraintType.Time, ConstraintValue = 45 });
        Assert.Equal((CommonDefines.PlayRules.Saga, 45, 0), (timed.rule_type, timed.round_time, timed.fire_per_turn));
        var counted = IngameData.GetData(new TableHeader_ChallengeSagaData { ConstraintType = Enum_ConstraintType.Count, ConstraintValue = 8 });
        Assert.Equal((0, 8), (counted.round_time, counted.fire_per_turn));
    }
}

public class RecordTests
{
    [Fact]
    public void AShotKeepsItsPathAndStartsWithNoKeyAndNoHits()
    {
        var shot = ShootData.GetData(new Vector3(1, 2, 3), new Vector3(4, 5, 6), new Vector3(7, 8, 9), 2.5f, 3);
        Assert.Equal((new Vector3(4, 5, 6), new Vector3(7, 8, 9), (ushort)0), (shot.fireDirectDestPos, shot.fireDestPos, shot.shotKey));
        Assert.Empty(shot.listResults);
    }

    [Fact]
    public void ClearedUserDataHoldsNothing()
    {
        UserData data = UserData.GetEmptyData();
        data.Items.Add(new GameItem());
        data.Clear();
        Assert.Null(data.Items);
        Assert.Throws<System.NullReferenceException>(() => data.ID);
    }
}
