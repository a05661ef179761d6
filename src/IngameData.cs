/*
 * Turns several kinds of stage table rows into one flat set of match settings through overloaded
 * static GetData factories, each returning a new object. Every overload copies round, turn and
 * arrow limits from its row and picks a play rule. The stage-preset and PvP overloads set two
 * teams. The two challenge overloads set one team and zero the round and turn limits.
 */
using UnityEngine;
using System;


public class IngameData
{
	public CommonDefines.PlayRules rule_type;
	public int max_round;
	public int max_team;
	public int fire_per_turn;
	public int round_time;
	public int turn_time;
	public CommonDefines.TutorialType tuto_type;

	public static IngameData GetData (TableHeader.TableHeader_BingoStagePreset data)
	{
		IngameData iData = new IngameData () {
			max_round = data.SetCount,
			max_team = 2,
			fire_per_turn = data.RoundArrowCount,
			turn_time = data.TurnTimeOutSec,
			round_time = data.RoundTimeoutSec,
			tuto_type = CommonDefines.TutorialType.None,
			rule_type = CommonDefines.PlayRules.Bingo,
		};
		return iData;
	}
	/// <summary>
	/// Random presets use RoundArrowCount as the round count and fire one arrow per turn.
	/// </summary>
	public static IngameData GetData (TableHeader.TableHeader_RandomStagePreset data)
	{
		IngameData iData = new IngameData () {
			max_round = data.RoundArrowCount,
			max_team = 2,
			fire_per_turn = 1,
			turn_time = data.TurnTimeOutSec,
			round_time = data.RoundTimeoutSec,
			tuto_type = CommonDefines.TutorialType.None,
		};

		// A Concurrent turn type means both sides shoot at once, which gives ShootingRace. Any
		// other turn type gives MatchPoints.
		iData.rule_type = (data.TurnType == TableHeader.Enum_TurnType.Concurrent) ? CommonDefines.PlayRules.ShootingRace : CommonDefines.PlayRules.MatchPoints;
		return iData;
	}
	public static IngameData GetData (TableHeader.TableHeader_PvPStageInfo_New3 data)
	{
		IngameData iData = new IngameData () {
			max_round = data.SetCount,
			max_team = 2,
			fire_per_turn = data.RoundArrowCount,
			turn_time = data.TurnTimeoutSec,
			round_time = data.RoundTimeoutSec,
			tuto_type = CommonDefines.TutorialType.None,
		};

		// Only ScoreCount looks at TurnType. Any rule type not listed here falls back to
		// MatchPoints.
		switch (data.RuleType) {
		case TableHeader.Enum_PlayRuleType.Bingo:
			iData.rule_type = CommonDefines.PlayRules.Bingo;
			break;
		case TableHeader.Enum_PlayRuleType.ScoreCount:
			if (data.TurnType == TableHeader.Enum_TurnType.Concurrent) {
				iData.rule_type = CommonDefines.PlayRules.ShootingRace;
			} else {
				iData.rule_type = CommonDefines.PlayRules.MatchPoints;
			}
			break;
		default:
			iData.rule_type = CommonDefines.PlayRules.MatchPoints;
			break;
		}
		return iData;
	}
	public static IngameData GetData (TableHeader.TableHeader_ChallengeData data)
	{
		// A challenge limits either time or arrow count, and the other value stays 0. For example,
		// Count with value 10 gives fire_per_turn 10 and round_time 0. Any other constraint type
		// leaves both at 0.
		int round_time = 0;
		int fire_count = 0;
		if (data.ConstraintType == TableHeader.Enum_ConstraintType.Time) {
			round_time = data.ConstraintValue;
		} else if (data.ConstraintType == TableHeader.Enum_ConstraintType.Count) {
			fire_count = data.ConstraintValue;
		}
		IngameData iData = new IngameData () {
			max_round = 0,
			max_team = 1,
			fire_per_turn = fire_count,
			turn_time = 0,
			round_time = round_time,
			rule_type = CommonDefines.PlayRules.Stage,
			tuto_type = CommonDefines.TutorialType.None,
		};
		return iData;
	}
	/// <summary>
	/// Maps the row the same way as the challenge overload above, but tags the result with the Saga
	/// rule.
	/// </summary>
	public static IngameData GetData (TableHeader.TableHeader_ChallengeSagaData data)
	{
		int round_time = 0;
		int fire_count = 0;
		if (data.ConstraintType == TableHeader.Enum_ConstraintType.Time) {
			round_time = data.ConstraintValue;
		} else if (data.ConstraintType == TableHeader.Enum_ConstraintType.Count) {
			fire_count = data.ConstraintValue;
		}
		IngameData iData = new IngameData () {
			max_round = 0,
			max_team = 1,
			fire_per_turn = fire_count,
			turn_time = 0,
			round_time = round_time,
			rule_type = CommonDefines.PlayRules.Saga,
			tuto_type = CommonDefines.TutorialType.None,
		};
		return iData;
	}
}
