using System;

/// <summary>
/// A player's account as the server sends it.
/// </summary>
public class Player
{
    public long SessionID;
    public string NickName;
    /// <summary>
    /// The social (Facebook) id; empty for a guest.
    /// </summary>
    public string FBUserID;
    public int Level;
    public long Chip;
    public long Cash;
    public int Stamina;
    /// <summary>
    /// When the stamina point now under way started to refill (server time).
    /// </summary>
    public DateTime StaminaTime;

    /// <summary>
    /// True when a stamina point should have refilled by now (server time), so the server is to be
    /// asked for the refilled stamina.
    /// </summary>
    public bool NeedStaminaUpdate()
    {
        int max = int.Parse(TableManager.GetData<TableHeader.TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "Stamina_Max").Value1);
        TimeSpan cycle = NetworkCommon.StaticUtil.StringToTimeSpan(TableManager.GetData<TableHeader.TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "Stamina_Cycle_Time").Value1);
        return Stamina < max && Singleton<GlobalData>.Instance.GetServerTime() >= StaminaTime + cycle;
    }
}
