/*
 * Schedules and cancels Android local notifications that remind the player when stamina refills or
 * a free reward becomes available again. Each time the app is paused, or this object is destroyed,
 * ClearPush first cancels every known notification id. Then each reminder category is passed to
 * AddPush, but only if its SettingLocalPush row has Value1 == 1 and its resource is not ready yet.
 * AddPush works out a delay in seconds and a localized message from config tables, player data and
 * PeriodRewardManager, and PlayPush hands both to a Java LocalPush object through JNI. On resume
 * only the cancel step runs. The notification id is the Type value plus one, and this is the key
 * that scheduling and cancelling share.
 */
using UnityEngine;
using TableHeader;

using System;

/// <summary>
/// A MonoBehaviour, so Unity delivers the pause and destroy callbacks that drive all scheduling.
/// The first instance to run Awake becomes the static instance and survives scene loads.
/// </summary>
public class LocalPushManager : MonoBehaviour
{
	// 싱글톤처리
    static LocalPushManager m_instance = null;
	
	/// <summary>
	/// Reminder categories. Each value plus one is the Android notification id. The staged values
	/// after Roulette map in order to the table rows FreeDailySpinPush01 through 09; the hours or
	/// days in their names are not read by any code, because every delay comes from its row. Max
	/// counts the categories and bounds ClearPush's loop, so any new category must be added before
	/// it.
	/// </summary>
	public enum Type
	{
        /// <summary>
        /// The explicit 0 fixes the numbering: TimeRace gets id 1, and the ids run up to 13 for
        /// Roulette_21d.
        /// </summary>
        TimeRace = 0,
        Challenge,
        FreeChips,
        Roulette,
        Roulette_24h,
        Roulette_48h,
        Roulette_72h,
        Roulette_96h,
        Roulette_120h,
        Roulette_144h,
        Roulette_165h,
        Roulette_14d,
        Roulette_21d,
        /// <summary>
        /// Not a real category. AddPush has no case for it, so calling AddPush(Max) leaves message
        /// null and schedules nothing.
        /// </summary>
        Max,
	}

    /// <summary>
    /// Returns null until some instance has run Awake; nothing here creates an instance on demand.
    /// </summary>
    public static LocalPushManager Instance
    {
        get { return m_instance; }
    }

	/// <summary>
	/// Unity calls this with true when the app goes to the background and with false when it comes
	/// back. A pause rebuilds the whole reminder set from the current state. A resume only cancels,
	/// so reminders are pending only while the app is in the background.
	/// </summary>
	private void OnApplicationPause(bool isPause)
	{
        if (m_instance == null)
        {
            return;
        }

        if (isPause)
		{
            // Cancelling before re-adding drops any reminder from an earlier pause whose condition
            // no longer holds. Afterwards only the categories that pass the checks below have a
            // pending notification.
            ClearPush();

            // These four on/off rows gate the categories. A missing row (null), or any Value1
            // other than 1, turns that category off. AddPush later reads the Desc of the same rows
            // as the localization term for the message.
            TableHeader_SettingLocalPush timeraceLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "TimeraceLocalPushOnOff");
            TableHeader_SettingLocalPush challengeLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "ChallengeLocalPushOnOff");
            TableHeader_SettingLocalPush freechipsLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreechipsLocalPushOnOff");
            // RoulletLocalPushOnOff switches all ten roulette reminders on or off together. The
            // staged FreeDailySpinPush rows have no on/off switch of their own in this check.
            TableHeader_SettingLocalPush roulletLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "RoulletLocalPushOnOff");
            //FreeDailySpinPush01~09

            if (timeraceLocalPushOnOff != null && timeraceLocalPushOnOff.Value1 == 1)
            {
                var stamina_maxData = TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "Stamina_Max");
                // A refill reminder is only useful while stamina is below Stamina_Max. That config
                // value is stored as text and parsed with int.Parse, which throws if the text is
                // not an integer. At or above the maximum, no TimeRace reminder is added.
                if (Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.Stamina < int.Parse(stamina_maxData.Value1))
                {
                    // AddPush reads Stamina_Max and the player's stamina again on its own; this
                    // check only decides whether AddPush is called.
                    AddPush(Type.TimeRace);
                }
            }
            if (challengeLocalPushOnOff != null && challengeLocalPushOnOff.Value1 == 1)
            {
                // Challenge stamina comes from locally stored saga data. If there is no such data,
                // the challenge category is skipped entirely.
                JSONSaga sagaData = Singleton<GlobalData>.Instance.GetSagaDataInLocal();
                if (sagaData != null)
                {
                    var stamina_maxData = TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "ChallengeSaga_Stamina_Max");
                    // The same below-maximum rule, checked against ChallengeSaga_Stamina_Max
                    // instead of the main stamina cap.
                    if (sagaData.stamina < int.Parse(stamina_maxData.Value1))
                    {
                        AddPush(Type.Challenge);
                    }
                }
            }
            if (freechipsLocalPushOnOff != null && freechipsLocalPushOnOff.Value1 == 1)
            {
                // Free chips get a reminder only while the reward is on cooldown. If it can
                // already be claimed, nothing is scheduled.
                if (!Singleton<PeriodRewardManager>.Instance.IsAvailable(PeriodRewardManager.RewardType.FreeChip))
                {
                    AddPush(Type.FreeChips);
                }
            }
            if (roulletLocalPushOnOff != null && roulletLocalPushOnOff.Value1 == 1)
            {
                if (!Singleton<PeriodRewardManager>.Instance.IsAvailable(PeriodRewardManager.RewardType.FreeRoulette))
                {
                    // All ten roulette reminders are queued together, each with its own id. The
                    // first is timed by the roulette cooldown. The other nine are timed as fixed
                    // offsets from the last roulette update, so several staged reminders can be
                    // pending at once, and any that are already overdue are dropped inside
                    // AddPush.
                    AddPush(Type.Roulette);
                    AddPush(Type.Roulette_24h);
                    AddPush(Type.Roulette_48h);
                    AddPush(Type.Roulette_72h);
                    AddPush(Type.Roulette_96h);
                    AddPush(Type.Roulette_120h);
                    AddPush(Type.Roulette_144h);
                    AddPush(Type.Roulette_165h);
                    AddPush(Type.Roulette_14d);
                    AddPush(Type.Roulette_21d);
                }
            }
        }
        else
		{
            // Back in the foreground, every pending reminder is cancelled, and nothing is
            // scheduled again until the next pause or destroy.
            ClearPush();
		}
	}
	// Use this for initialization
	void Awake()
	{
		// Only the first instance registers itself and is marked DontDestroyOnLoad. Any later
		// instance leaves m_instance pointing at the first one.
		if(m_instance == null)
		{
			m_instance = this;
			DontDestroyOnLoad(this);
		}
	}

	/// <summary>
	/// Runs the same cancel-then-reschedule sequence as a pause, so reminders are also set when
	/// this object is torn down, for example on application quit. The two blocks are copies of each
	/// other, so a change to one category's rule has to be made in both.
	/// </summary>
	private void OnDestroy()
	{
        if (m_instance == null)
        {
            return;
        }

        // Cancel before scheduling, exactly as in the pause path, so stale ids from an earlier
        // pause do not remain.
        ClearPush();

        // The same gates as the pause path: a null row, or Value1 other than 1, disables that
        // category.
        TableHeader_SettingLocalPush timeraceLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "TimeraceLocalPushOnOff");
        TableHeader_SettingLocalPush challengeLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "ChallengeLocalPushOnOff");
        TableHeader_SettingLocalPush freechipsLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreechipsLocalPushOnOff");
        TableHeader_SettingLocalPush roulletLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "RoulletLocalPushOnOff");
        //FreeDailySpinPush01~09

        if (timeraceLocalPushOnOff != null && timeraceLocalPushOnOff.Value1 == 1)
        {
            var stamina_maxData = TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "Stamina_Max");
            // A refill reminder only while stamina is below the parsed Stamina_Max value.
            if (Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.Stamina < int.Parse(stamina_maxData.Value1))
            {
                AddPush(Type.TimeRace);
            }
        }
        if (challengeLocalPushOnOff != null && challengeLocalPushOnOff.Value1 == 1)
        {
            // If there is no local saga data, no challenge reminder is set.
            JSONSaga sagaData = Singleton<GlobalData>.Instance.GetSagaDataInLocal();
            if (sagaData != null)
            {
                var stamina_maxData = TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "ChallengeSaga_Stamina_Max");
                if (sagaData.stamina < int.Parse(stamina_maxData.Value1))
                {
                    AddPush(Type.Challenge);
                }
            }
        }
        if (freechipsLocalPushOnOff != null && freechipsLocalPushOnOff.Value1 == 1)
        {
            // A free chips reminder only while that reward is still on cooldown.
            if (!Singleton<PeriodRewardManager>.Instance.IsAvailable(PeriodRewardManager.RewardType.FreeChip))
            {
                AddPush(Type.FreeChips);
            }
        }
        if (roulletLocalPushOnOff != null && roulletLocalPushOnOff.Value1 == 1)
        {
            // All ten roulette reminders are added together, only while the free roulette is not
            // yet available.
            if (!Singleton<PeriodRewardManager>.Instance.IsAvailable(PeriodRewardManager.RewardType.FreeRoulette))
            {
                AddPush(Type.Roulette);
                AddPush(Type.Roulette_24h);
                AddPush(Type.Roulette_48h);
                AddPush(Type.Roulette_72h);
                AddPush(Type.Roulette_96h);
                AddPush(Type.Roulette_120h);
                AddPush(Type.Roulette_144h);
                AddPush(Type.Roulette_165h);
                AddPush(Type.Roulette_14d);
                AddPush(Type.Roulette_21d);
            }
        }
    }

	/// <summary>
	/// Empty; all setup happens in Awake.
	/// </summary>
	void Start () 
	{
    }

    /// <summary>
    /// Static, so it can be called without an instance. It fetches the current Unity activity and
    /// the Java LocalPush singleton through JNI, then asks for a cancel of each category's id in
    /// turn. It keeps no state on the C# side, so calling it several times in a row only repeats
    /// the same cancel requests.
    /// </summary>
    public static void ClearPush()
    {
        Debug.Log("ClearPush");
        // The activity handle is looked up fresh on each call instead of being cached, just as
        // PlayPush does.
        AndroidJavaClass up_class = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject up_activity = up_class.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass localpush_class = new AndroidJavaClass("com.simple.customactivity.LocalPush");
        AndroidJavaObject localpush_instance = localpush_class.CallStatic<AndroidJavaObject>("GetInstance");
        // Cancels every reminder id AddPush can use: each Type below Max, id = value + 1 (1..13).
        for (int i = (int)Type.TimeRace; i < (int)Type.Max; i++)
        {
            // i + 1 has to stay in step with the pushId = (int)type + 1 assignments in AddPush. If
            // the two drift apart, a scheduled id would never be cancelled here.
            localpush_instance.Call("CancelNotification", up_activity, i + 1);
        }
    }
    /// <summary>
    /// Builds one reminder for the given category. Each case adds its delay to remainTime, sets
    /// message and sets pushId, or exits early when a table row or data source is missing. A return
    /// leaves at once. A break before message is set falls through to the empty-message check at
    /// the end, which schedules nothing. Negative delays are dropped as well, and PlayPush receives
    /// only what survives both checks.
    /// </summary>
    private void AddPush(Type type)
    {
        // Starts at 0, and each case adds its delay exactly once, so at the end it equals that
        // case's pushTime in seconds.
        float remainTime = 0.0f;
        // Null means "nothing to send". The check after the switch relies on this for every path
        // that breaks out early.
        string message = null;
        int pushId = 0;
        switch (type)
        {
            case Type.TimeRace:
                {
                    var stamina_maxData = TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "Stamina_Max");
                    if (stamina_maxData == null)
                    {
                        return;
                    }
                    // Counts the stamina points still missing after the one now recovering, never
                    // going below 0. Example: Stamina_Max "5" and stamina 2 give 5 - 2 - 1 = 2.
                    // With stamina 4 the result is 0, so only the current cycle is left.
                    int remain_stamina = Math.Max(int.Parse(stamina_maxData.Value1) - Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.Stamina - 1, 0);
                    var stamina_Cycle_TimeData = TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "Stamina_Cycle_Time");
                    if (stamina_Cycle_TimeData == null)
                    {
                        return;
                    }
                    TimeSpan cycle_time = NetworkCommon.StaticUtil.StringToTimeSpan(stamina_Cycle_TimeData.Value1);
                    // Time until stamina is full: what is left of the current cycle (cycle length
                    // minus the time since StaminaTime, measured on server time) plus one full
                    // cycle per missing point. Example: a 10-minute cycle, 4 minutes since
                    // StaminaTime and remain_stamina 2 give 10 - 4 + 20 = 26 minutes. If far more
                    // than a cycle has passed since StaminaTime, the result can go negative, and
                    // the remainTime check near the end then drops the reminder.
                    TimeSpan pushTime = new TimeSpan(cycle_time.Ticks - (Singleton<GlobalData>.Instance.GetServerTime().Ticks - Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.StaminaTime.Ticks) + (remain_stamina * cycle_time.Ticks));
                    // Message choice, repeated in every case: with no FBUserID, or with no
                    // NickName, the generic row's Desc is used. Otherwise the _facebook variant
                    // row is used, formatted with NickName. A missing row in the chosen branch
                    // returns without scheduling.
                    if (string.IsNullOrEmpty(Singleton<UserManager>.Instance.LocalUser.playerData.FBUserID))
                    {
                        TableHeader_SettingLocalPush timeraceLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "TimeraceLocalPushOnOff");
                        if (timeraceLocalPushOnOff == null)
                        {
                            return;
                        }
                        // The generic branch passes no format arguments, so the translated term
                        // must not contain format items such as {0}; if it did, string.Format
                        // would throw.
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(timeraceLocalPushOnOff.Desc));
                    }
                    else if (string.IsNullOrEmpty(Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName))
                    {
                        //IsInit False상황에 호출되면 이상해.
                        TableHeader_SettingLocalPush timeraceLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "TimeraceLocalPushOnOff");
                        if (timeraceLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(timeraceLocalPushOnOff.Desc));
                    }
                    else
                    {
                        TableHeader_SettingLocalPush timeraceLocalPushOnOff_facebook = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "TimeraceLocalPushOnOff_facebook");
                        if (timeraceLocalPushOnOff_facebook == null)
                        {
                            return;
                        }
                        // NickName fills format item {0} of the translated term, so this variant's
                        // text can address the player by name.
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(timeraceLocalPushOnOff_facebook.Desc), Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName);
                    }

                    // TotalSeconds keeps the fractional part; PlayPush later cuts it down to whole
                    // seconds.
                    remainTime += (float)pushTime.TotalSeconds;
                    // Id 1, the same value ClearPush cancels for i = 0.
                    pushId = (int)Type.TimeRace + 1;
                }
                break;
            case Type.Challenge:
                {
                    // If there is no saga data, the case ends with message still null, and the
                    // final check skips scheduling.
                    JSONSaga sagaData = Singleton<GlobalData>.Instance.GetSagaDataInLocal();
                    if (sagaData != null)
                    {
                        var stamina_maxData = TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "ChallengeSaga_Stamina_Max");
                        var stamina_Cycle_TimeData = TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "ChallengeSaga_Stamina_Cycle_Time");
                        // For challenge heart test groups 1 and 3, the cycle length is read from
                        // the _b row instead; all other groups keep the default
                        // ChallengeSaga_Stamina_Cycle_Time row.
                        if (Singleton<LibraManager>.Instance.GetChallengeHeartTestGroup() == 1 || Singleton<LibraManager>.Instance.GetChallengeHeartTestGroup() == 3)
                        {
                            stamina_Cycle_TimeData = TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "ChallengeSaga_Stamina_Cycle_Time_b");
                        }
                        // Both rows must exist; if either is missing, the case returns before any
                        // parsing.
                        if (stamina_maxData == null || stamina_Cycle_TimeData == null)
                        {
                            return;
                        }
                        // Unlike TimeRace there is no clamp at 0. On the pause and destroy paths
                        // the caller has already checked stamina < max, so the value is at least 0
                        // there. Example: max "3" and stamina 1 give 3 - 1 - 1 = 1.
                        int remain_stamina = int.Parse(stamina_maxData.Value1) - sagaData.stamina - 1;
                        TimeSpan cycle_time = NetworkCommon.StaticUtil.StringToTimeSpan(stamina_Cycle_TimeData.Value1);
                        // The same refill formula as TimeRace, but the elapsed time is the
                        // device's UTC now minus sagaData.recovertime, treated as a tick count,
                        // rather than server time. Example: a 30-minute cycle, 12 minutes since
                        // recovertime and remain 1 give 30 - 12 + 30 = 48 minutes.
                        TimeSpan pushTime = new TimeSpan(cycle_time.Ticks - (System.DateTime.UtcNow.Ticks - sagaData.recovertime) + (remain_stamina * cycle_time.Ticks));
                        // The same three-way message choice as TimeRace, using the
                        // ChallengeLocalPushOnOff rows and their _facebook variant.
                        if (string.IsNullOrEmpty(Singleton<UserManager>.Instance.LocalUser.playerData.FBUserID))
                        {
                            TableHeader_SettingLocalPush challengeLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "ChallengeLocalPushOnOff");
                            if (challengeLocalPushOnOff == null)
                            {
                                return;
                            }
                            message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(challengeLocalPushOnOff.Desc));
                        }
                        else if (string.IsNullOrEmpty(Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName))
                        {
                            //NickName False상황에 호출되면 이상해.
                            TableHeader_SettingLocalPush challengeLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "ChallengeLocalPushOnOff");
                            if (challengeLocalPushOnOff == null)
                            {
                                return;
                            }
                            message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(challengeLocalPushOnOff.Desc));
                        }
                        else
                        {
                            TableHeader_SettingLocalPush challengeLocalPushOnOff_facebook = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "ChallengeLocalPushOnOff_facebook");
                            if (challengeLocalPushOnOff_facebook == null)
                            {
                                return;
                            }
                            message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(challengeLocalPushOnOff_facebook.Desc), Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName);
                        }

                        remainTime += (float)pushTime.TotalSeconds;
                        // Id 2.
                        pushId = (int)Type.Challenge + 1;
                    }
                }
                break;
            case Type.FreeChips:
                {
                    // The delay is whatever cooldown PeriodRewardManager reports for FreeChip; it
                    // is not recomputed here. A cooldown that is already negative is dropped by
                    // the final check.
                    TimeSpan pushTime = Singleton<PeriodRewardManager>.Instance.GetCooldownTime(PeriodRewardManager.RewardType.FreeChip);
                    // Message rows: FreechipsLocalPushOnOff, or FreechipsLocalPushOnOff_facebook
                    // formatted with NickName.
                    if (string.IsNullOrEmpty(Singleton<UserManager>.Instance.LocalUser.playerData.FBUserID))
                    {
                        TableHeader_SettingLocalPush freechipsLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreechipsLocalPushOnOff");
                        if (freechipsLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(freechipsLocalPushOnOff.Desc));
                    }
                    else if (string.IsNullOrEmpty(Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName))
                    {
                        //NickName False상황에 호출되면 이상해.
                        TableHeader_SettingLocalPush freechipsLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreechipsLocalPushOnOff");
                        if (freechipsLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(freechipsLocalPushOnOff.Desc));
                    }
                    else
                    {
                        TableHeader_SettingLocalPush freechipsLocalPushOnOff_facebook = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreechipsLocalPushOnOff_facebook");
                        if (freechipsLocalPushOnOff_facebook == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(freechipsLocalPushOnOff_facebook.Desc), Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName);
                    }
                    remainTime += (float)pushTime.TotalSeconds;
                    // Id 3.
                    pushId = (int)Type.FreeChips + 1;
                }
                break;
            case Type.Roulette:
                {
                    // The first roulette reminder is due when the FreeRoulette cooldown ends, as
                    // reported by PeriodRewardManager.
                    TimeSpan pushTime = Singleton<PeriodRewardManager>.Instance.GetCooldownTime(PeriodRewardManager.RewardType.FreeRoulette);
                    // Message rows: RoulletLocalPushOnOff, or its _facebook variant formatted with
                    // NickName.
                    if (string.IsNullOrEmpty(Singleton<UserManager>.Instance.LocalUser.playerData.FBUserID))
                    {
                        TableHeader_SettingLocalPush roulletLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "RoulletLocalPushOnOff");
                        if (roulletLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff.Desc));
                    }
                    else if (string.IsNullOrEmpty(Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName))
                    {
                        //NickName False상황에 호출되면 이상해.
                        TableHeader_SettingLocalPush roulletLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "RoulletLocalPushOnOff");
                        if (roulletLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff.Desc));
                    }
                    else
                    {
                        TableHeader_SettingLocalPush roulletLocalPushOnOff_facebook = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "RoulletLocalPushOnOff_facebook");
                        if (roulletLocalPushOnOff_facebook == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff_facebook.Desc), Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName);
                    }
                    remainTime += (float)pushTime.TotalSeconds;
                    // Id 4.
                    pushId = (int)Type.Roulette + 1;
                }
                break;
            case Type.Roulette_24h:
                {
                    long tick;
                    // The staged roulette reminders are anchored to the last FreeRoulette update
                    // tick rather than to the current time, so each due time stays fixed across
                    // repeated pauses.
                    bool ret = Singleton<PeriodRewardManager>.Instance.GetLastUpdatedTick(PeriodRewardManager.RewardType.FreeRoulette, out tick);
                    // With no last tick there is no anchor. The break leaves message null, so
                    // nothing is scheduled for this stage.
                    if (!ret)
                    {
                        break;
                    }
                    // FreeDailySpinPush01 holds this stage's offset as text, which is parsed into
                    // a TimeSpan. A missing row breaks out in the same way as a missing tick.
                    var pushData = TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "FreeDailySpinPush01");
                    if (pushData == null)
                    {
                        break;
                    }
                    // tick now holds the absolute due time, the anchor plus the offset, in ticks.
                    tick += NetworkCommon.StaticUtil.StringToTimeSpan(pushData.Value1).Ticks;

                    // Delay = due time minus server now. Example: anchor T, offset 24 h and server
                    // now T + 5 h give 19 h. If server now is already past T + 24 h, the delay is
                    // negative and the reminder is dropped later.
                    TimeSpan pushTime = new TimeSpan(tick - Singleton<GlobalData>.Instance.GetServerTime().Ticks);
                    // Message rows here are FreeDailySpinPush01_G for the generic text and
                    // FreeDailySpinPush01_FB, formatted with NickName, for the named text.
                    if (string.IsNullOrEmpty(Singleton<UserManager>.Instance.LocalUser.playerData.FBUserID))
                    {
                        TableHeader_SettingLocalPush roulletLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush01_G");
                        if (roulletLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff.Desc));
                    }
                    else if (string.IsNullOrEmpty(Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName))
                    {
                        //NickName False상황에 호출되면 이상해.
                        TableHeader_SettingLocalPush roulletLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush01_G");
                        if (roulletLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff.Desc));
                    }
                    else
                    {
                        TableHeader_SettingLocalPush roulletLocalPushOnOff_facebook = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush01_FB");
                        if (roulletLocalPushOnOff_facebook == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff_facebook.Desc), Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName);
                    }
                    remainTime += (float)pushTime.TotalSeconds;
                    // Id 5.
                    pushId = (int)Type.Roulette_24h + 1;
                }
                break;
            case Type.Roulette_48h:
                {
                    long tick;
                    // The same steps as Roulette_24h, reading the FreeDailySpinPush02 rows.
                    bool ret = Singleton<PeriodRewardManager>.Instance.GetLastUpdatedTick(PeriodRewardManager.RewardType.FreeRoulette, out tick);
                    if (!ret)
                    {
                        break;
                    }
                    var pushData = TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "FreeDailySpinPush02");
                    if (pushData == null)
                    {
                        break;
                    }
                    tick += NetworkCommon.StaticUtil.StringToTimeSpan(pushData.Value1).Ticks;

                    // Example: offset 48 h and 30 h already passed since the anchor give a delay
                    // of 18 h.
                    TimeSpan pushTime = new TimeSpan(tick - Singleton<GlobalData>.Instance.GetServerTime().Ticks);
                    if (string.IsNullOrEmpty(Singleton<UserManager>.Instance.LocalUser.playerData.FBUserID))
                    {
                        TableHeader_SettingLocalPush roulletLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush02_G");
                        if (roulletLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff.Desc));
                    }
                    else if (string.IsNullOrEmpty(Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName))
                    {
                        //NickName False상황에 호출되면 이상해.
                        TableHeader_SettingLocalPush roulletLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush02_G");
                        if (roulletLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff.Desc));
                    }
                    else
                    {
                        TableHeader_SettingLocalPush roulletLocalPushOnOff_facebook = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush02_FB");
                        if (roulletLocalPushOnOff_facebook == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff_facebook.Desc), Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName);
                    }
                    remainTime += (float)pushTime.TotalSeconds;
                    // Id 6.
                    pushId = (int)Type.Roulette_48h + 1;
                }
                break;
            case Type.Roulette_72h:
                {
                    long tick;
                    // The same anchor-plus-offset steps, using the FreeDailySpinPush03 rows.
                    bool ret = Singleton<PeriodRewardManager>.Instance.GetLastUpdatedTick(PeriodRewardManager.RewardType.FreeRoulette, out tick);
                    if (!ret)
                    {
                        break;
                    }
                    var pushData = TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "FreeDailySpinPush03");
                    if (pushData == null)
                    {
                        break;
                    }
                    tick += NetworkCommon.StaticUtil.StringToTimeSpan(pushData.Value1).Ticks;

                    TimeSpan pushTime = new TimeSpan(tick - Singleton<GlobalData>.Instance.GetServerTime().Ticks);
                    if (string.IsNullOrEmpty(Singleton<UserManager>.Instance.LocalUser.playerData.FBUserID))
                    {
                        TableHeader_SettingLocalPush roulletLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush03_G");
                        if (roulletLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff.Desc));
                    }
                    else if (string.IsNullOrEmpty(Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName))
                    {
                        //NickName False상황에 호출되면 이상해.
                        TableHeader_SettingLocalPush roulletLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush03_G");
                        if (roulletLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff.Desc));
                    }
                    else
                    {
                        TableHeader_SettingLocalPush roulletLocalPushOnOff_facebook = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush03_FB");
                        if (roulletLocalPushOnOff_facebook == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff_facebook.Desc), Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName);
                    }
                    remainTime += (float)pushTime.TotalSeconds;
                    // Id 7.
                    pushId = (int)Type.Roulette_72h + 1;
                }
                break;
            case Type.Roulette_96h:
                {
                    long tick;
                    // The same steps with the FreeDailySpinPush04 rows; a missing tick or row
                    // breaks out and schedules nothing.
                    bool ret = Singleton<PeriodRewardManager>.Instance.GetLastUpdatedTick(PeriodRewardManager.RewardType.FreeRoulette, out tick);
                    if (!ret)
                    {
                        break;
                    }
                    var pushData = TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "FreeDailySpinPush04");
                    if (pushData == null)
                    {
                        break;
                    }
                    tick += NetworkCommon.StaticUtil.StringToTimeSpan(pushData.Value1).Ticks;

                    TimeSpan pushTime = new TimeSpan(tick - Singleton<GlobalData>.Instance.GetServerTime().Ticks);
                    if (string.IsNullOrEmpty(Singleton<UserManager>.Instance.LocalUser.playerData.FBUserID))
                    {
                        TableHeader_SettingLocalPush roulletLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush04_G");
                        if (roulletLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff.Desc));
                    }
                    else if (string.IsNullOrEmpty(Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName))
                    {
                        //NickName False상황에 호출되면 이상해.
                        TableHeader_SettingLocalPush roulletLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush04_G");
                        if (roulletLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff.Desc));
                    }
                    else
                    {
                        TableHeader_SettingLocalPush roulletLocalPushOnOff_facebook = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush04_FB");
                        if (roulletLocalPushOnOff_facebook == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff_facebook.Desc), Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName);
                    }
                    remainTime += (float)pushTime.TotalSeconds;
                    // Id 8.
                    pushId = (int)Type.Roulette_96h + 1;
                }
                break;
            case Type.Roulette_120h:
                {
                    long tick;
                    // The same steps with the FreeDailySpinPush05 rows.
                    bool ret = Singleton<PeriodRewardManager>.Instance.GetLastUpdatedTick(PeriodRewardManager.RewardType.FreeRoulette, out tick);
                    if (!ret)
                    {
                        break;
                    }
                    var pushData = TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "FreeDailySpinPush05");
                    if (pushData == null)
                    {
                        break;
                    }
                    tick += NetworkCommon.StaticUtil.StringToTimeSpan(pushData.Value1).Ticks;

                    TimeSpan pushTime = new TimeSpan(tick - Singleton<GlobalData>.Instance.GetServerTime().Ticks);
                    if (string.IsNullOrEmpty(Singleton<UserManager>.Instance.LocalUser.playerData.FBUserID))
                    {
                        TableHeader_SettingLocalPush roulletLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush05_G");
                        if (roulletLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff.Desc));
                    }
                    else if (string.IsNullOrEmpty(Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName))
                    {
                        //NickName False상황에 호출되면 이상해.
                        TableHeader_SettingLocalPush roulletLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush05_G");
                        if (roulletLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff.Desc));
                    }
                    else
                    {
                        TableHeader_SettingLocalPush roulletLocalPushOnOff_facebook = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush05_FB");
                        if (roulletLocalPushOnOff_facebook == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff_facebook.Desc), Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName);
                    }
                    remainTime += (float)pushTime.TotalSeconds;
                    // Id 9.
                    pushId = (int)Type.Roulette_120h + 1;
                }
                break;
            case Type.Roulette_144h:
                {
                    long tick;
                    // The same steps with the FreeDailySpinPush06 rows.
                    bool ret = Singleton<PeriodRewardManager>.Instance.GetLastUpdatedTick(PeriodRewardManager.RewardType.FreeRoulette, out tick);
                    if (!ret)
                    {
                        break;
                    }
                    var pushData = TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "FreeDailySpinPush06");
                    if (pushData == null)
                    {
                        break;
                    }
                    tick += NetworkCommon.StaticUtil.StringToTimeSpan(pushData.Value1).Ticks;

                    TimeSpan pushTime = new TimeSpan(tick - Singleton<GlobalData>.Instance.GetServerTime().Ticks);
                    if (string.IsNullOrEmpty(Singleton<UserManager>.Instance.LocalUser.playerData.FBUserID))
                    {
                        TableHeader_SettingLocalPush roulletLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush06_G");
                        if (roulletLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff.Desc));
                    }
                    else if (string.IsNullOrEmpty(Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName))
                    {
                        //NickName False상황에 호출되면 이상해.
                        TableHeader_SettingLocalPush roulletLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush06_G");
                        if (roulletLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff.Desc));
                    }
                    else
                    {
                        TableHeader_SettingLocalPush roulletLocalPushOnOff_facebook = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush06_FB");
                        if (roulletLocalPushOnOff_facebook == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff_facebook.Desc), Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName);
                    }
                    remainTime += (float)pushTime.TotalSeconds;
                    // Id 10.
                    pushId = (int)Type.Roulette_144h + 1;
                }
                break;
            case Type.Roulette_165h:
                {
                    long tick;
                    // The same steps with the FreeDailySpinPush07 rows. The actual delay comes
                    // from that row's value, whatever the name of the case suggests.
                    bool ret = Singleton<PeriodRewardManager>.Instance.GetLastUpdatedTick(PeriodRewardManager.RewardType.FreeRoulette, out tick);
                    if (!ret)
                    {
                        break;
                    }
                    var pushData = TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "FreeDailySpinPush07");
                    if (pushData == null)
                    {
                        break;
                    }
                    tick += NetworkCommon.StaticUtil.StringToTimeSpan(pushData.Value1).Ticks;

                    TimeSpan pushTime = new TimeSpan(tick - Singleton<GlobalData>.Instance.GetServerTime().Ticks);
                    if (string.IsNullOrEmpty(Singleton<UserManager>.Instance.LocalUser.playerData.FBUserID))
                    {
                        TableHeader_SettingLocalPush roulletLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush07_G");
                        if (roulletLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff.Desc));
                    }
                    else if (string.IsNullOrEmpty(Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName))
                    {
                        //NickName False상황에 호출되면 이상해.
                        TableHeader_SettingLocalPush roulletLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush07_G");
                        if (roulletLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff.Desc));
                    }
                    else
                    {
                        TableHeader_SettingLocalPush roulletLocalPushOnOff_facebook = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush07_FB");
                        if (roulletLocalPushOnOff_facebook == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff_facebook.Desc), Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName);
                    }
                    remainTime += (float)pushTime.TotalSeconds;
                    // Id 11.
                    pushId = (int)Type.Roulette_165h + 1;
                }
                break;
            case Type.Roulette_14d:
                {
                    long tick;
                    // The same steps with the FreeDailySpinPush08 rows.
                    bool ret = Singleton<PeriodRewardManager>.Instance.GetLastUpdatedTick(PeriodRewardManager.RewardType.FreeRoulette, out tick);
                    if (!ret)
                    {
                        break;
                    }
                    var pushData = TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "FreeDailySpinPush08");
                    if (pushData == null)
                    {
                        break;
                    }
                    tick += NetworkCommon.StaticUtil.StringToTimeSpan(pushData.Value1).Ticks;

                    TimeSpan pushTime = new TimeSpan(tick - Singleton<GlobalData>.Instance.GetServerTime().Ticks);
                    if (string.IsNullOrEmpty(Singleton<UserManager>.Instance.LocalUser.playerData.FBUserID))
                    {
                        TableHeader_SettingLocalPush roulletLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush08_G");
                        if (roulletLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff.Desc));
                    }
                    else if (string.IsNullOrEmpty(Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName))
                    {
                        //NickName False상황에 호출되면 이상해.
                        TableHeader_SettingLocalPush roulletLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush08_G");
                        if (roulletLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff.Desc));
                    }
                    else
                    {
                        TableHeader_SettingLocalPush roulletLocalPushOnOff_facebook = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush08_FB");
                        if (roulletLocalPushOnOff_facebook == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff_facebook.Desc), Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName);
                    }
                    remainTime += (float)pushTime.TotalSeconds;
                    // Id 12.
                    pushId = (int)Type.Roulette_14d + 1;
                }
                break;
            case Type.Roulette_21d:
                {
                    long tick;
                    // The last stage, using the FreeDailySpinPush09 rows; its id is the highest
                    // one ClearPush cancels.
                    bool ret = Singleton<PeriodRewardManager>.Instance.GetLastUpdatedTick(PeriodRewardManager.RewardType.FreeRoulette, out tick);
                    if (!ret)
                    {
                        break;
                    }
                    var pushData = TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "FreeDailySpinPush09");
                    if (pushData == null)
                    {
                        break;
                    }
                    tick += NetworkCommon.StaticUtil.StringToTimeSpan(pushData.Value1).Ticks;

                    TimeSpan pushTime = new TimeSpan(tick - Singleton<GlobalData>.Instance.GetServerTime().Ticks);
                    if (string.IsNullOrEmpty(Singleton<UserManager>.Instance.LocalUser.playerData.FBUserID))
                    {
                        TableHeader_SettingLocalPush roulletLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush09_G");
                        if (roulletLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff.Desc));
                    }
                    else if (string.IsNullOrEmpty(Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName))
                    {
                        //NickName False상황에 호출되면 이상해.
                        TableHeader_SettingLocalPush roulletLocalPushOnOff = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush09_G");
                        if (roulletLocalPushOnOff == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff.Desc));
                    }
                    else
                    {
                        TableHeader_SettingLocalPush roulletLocalPushOnOff_facebook = TableManager.GetData<TableHeader_SettingLocalPush>(TableManager.TableType.SettingLocalPush, "FreeDailySpinPush09_FB");
                        if (roulletLocalPushOnOff_facebook == null)
                        {
                            return;
                        }
                        message = string.Format(I2.Loc.LocalizationManager.GetTermTranslation(roulletLocalPushOnOff_facebook.Desc), Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NickName);
                    }
                    remainTime += (float)pushTime.TotalSeconds;
                    // Id 13, one less than (int)Max + 1, which keeps it inside ClearPush's loop
                    // range.
                    pushId = (int)Type.Roulette_21d + 1;
                }
                break;
        }

        // Reached by every case that did not return: those that filled message, those that broke
        // out early, and a type that no case matches. An empty translated text also counts as
        // nothing to send.
        if (string.IsNullOrEmpty(message))
        {
            return;
        }

        // A due time already in the past gives a negative delay, and that reminder is skipped
        // rather than scheduled. A delay of exactly 0 still goes through.
        if (remainTime < 0)
        {
            return;
        }

        // Logs the id and the delay in seconds for each reminder that is actually handed to
        // PlayPush.
        Debug.Log(pushId + " : AddPush, time = " + remainTime);
        PlayPush(remainTime, message, pushId);
    }
    
    /// <summary>
    /// Hands one reminder to the Java LocalPush singleton through JNI: the current activity, the
    /// delay in whole seconds, a fixed title, the message and the id that ClearPush later cancels.
    /// The int cast truncates, so 1559.8 seconds becomes 1559.
    /// </summary>
    private void PlayPush(float remainTime, string message, int id)
    {
        // The title is the same for every reminder; only the message and the id differ by
        // category.
        string title = "Archeryking";
        //AndroidJavaClass
        AndroidJavaClass up_class = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // currentActivity is a static field on UnityPlayer. It is read on each call here, just as
        // in ClearPush.
        AndroidJavaObject up_activity = up_class.GetStatic<AndroidJavaObject>("currentActivity");
        //Local Push Instance Take
        AndroidJavaClass localpush_class = new AndroidJavaClass("com.simple.customactivity.LocalPush");
        AndroidJavaObject localpush_instance = localpush_class.CallStatic<AndroidJavaObject>("GetInstance");
        // JNI resolves the method by name and argument types, so this order (activity, int
        // seconds, title, message, int id) has to match the Java LocalNotification signature
        // exactly.
        localpush_instance.Call("LocalNotification", up_activity, (int)remainTime, title, message, id);
    }
}
