/*
 * Fills the item bar's labels from a UserData and keeps that user, so SetStaminaTimer can be
 * called again later without new data. Clear forgets the user, and after that the timer stays
 * blank. SetVisualSet alone chooses which group shows, and SetBlock alone shows the block object.
 */
using System;
using TableHeader;
using UnityEngine;

/// <summary>
/// The item bar: the user's chips and cash, and stamina with its refill timer (default set) or
/// the roulette tickets held (ticket set); blocked while a spin runs.
/// </summary>
public class UIObjectProfile : MonoBehaviour
{
    public enum VisualSet
    {
        DefaultSet,
        TicketSet,
    }

    [SerializeField] UILabel labelChip = null;
    [SerializeField] UILabel labelCash = null;
    [SerializeField] UILabel labelStamina = null;
    [SerializeField] UILabel labelStaminaTimer = null;
    [SerializeField] UILabel labelTicket = null;
    [SerializeField] GameObject objDefaultSet = null;
    [SerializeField] GameObject objTicketSet = null;
    [SerializeField] GameObject objBlock = null;

    UserData m_user;

    public void SetVisualSet(VisualSet set)
    {
        objDefaultSet.SetActive(set == VisualSet.DefaultSet);
        objTicketSet.SetActive(set == VisualSet.TicketSet);
    }

    public void SetData(UserData user)
    {
        m_user = user;
        Player player = user.playerData;
        // "N0" with the invariant culture adds thousands commas, so 12345 shows as "12,345".
        labelChip.text = player.Chip.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
        labelCash.text = player.Cash.ToString();
        labelStamina.text = player.Stamina + "/" + StaminaMax();
        int tickets = 0;
        // The ticket count is the sum of DurablePoint over every item whose ItemBase row has the
        // Roulette type; items with no row are skipped.
        foreach (GameItem item in user.Items)
        {
            TableHeader_ItemBase data = Singleton<TableManager>.Instance.GetItemData(item.TableID);
            if (data != null && data.ItemType == Enum_ItemType.Roulette)
                tickets += item.DurablePoint;
        }
        labelTicket.text = tickets.ToString();
        SetStaminaTimer();
    }

    static int StaminaMax()
    {
        return int.Parse(TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "Stamina_Max").Value1);
    }

    /// <summary>
    /// Time left until the next stamina point (server time); empty at full stamina.
    /// </summary>
    public void SetStaminaTimer()
    {
        // With no user, or with stamina at or above the configured maximum, there is nothing to
        // count down.
        if (m_user == null || m_user.playerData.Stamina >= StaminaMax())
        {
            labelStaminaTimer.text = string.Empty;
            return;
        }
        TimeSpan cycle = NetworkCommon.StaticUtil.StringToTimeSpan(TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "Stamina_Cycle_Time").Value1);
        // The next point is due one Stamina_Cycle_Time after StaminaTime. With StaminaTime
        // 10:00:00, a five-minute cycle and server time 10:02:30, left is 2:30.
        TimeSpan left = m_user.playerData.StaminaTime + cycle - Singleton<GlobalData>.Instance.GetServerTime();
        if (left < TimeSpan.Zero)
            left = TimeSpan.Zero;
        // The minutes are whole total minutes, so an hour, five minutes and 30 seconds shows as
        // "65:30" rather than wrapping into hours.
        labelStaminaTimer.text = string.Format("{0:00}:{1:00}", (int)left.TotalMinutes, left.Seconds);
    }

    public void SetBlock(bool isBlock)
    {
        objBlock.SetActive(isBlock);
    }

    public void Clear()
    {
        m_user = null;
        labelChip.text = labelCash.text = labelStamina.text = labelStaminaTimer.text = labelTicket.text = string.Empty;
    }
}
