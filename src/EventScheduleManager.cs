using System.Collections.Generic;
using TableHeader;
using UnityEngine;

/// <summary>
/// Offers the hot deals the HotdealEventSchedule table places at points of the game (its
/// ExposureRule names the EventData.ExposureType); a deal is offered in the shop's special
/// category, and that offer is the advertised event ClearADEvent takes back.
/// </summary>
public class EventScheduleManager : Singleton<EventScheduleManager>
{
    HashSet<int> m_shown = new HashSet<int>();
    PanelPopupShop m_adShop;

    /// <summary>
    /// The displayed hot deal scheduled for the exposure, or null.
    /// </summary>
    public EventData GetScheduledEvent(EventData.ExposureType type)
    {
        foreach (KeyValuePair<int, TableHeader_HotdealEventSchedule> row in Singleton<TableDataManager>.Instance.GetEnumerable<int, TableHeader_HotdealEventSchedule>())
        {
            if (row.Value.ExposureRule != type.ToString())
                continue;
            TableHeader_Hotdeal_New3 deal = TableManager.GetData<TableHeader_Hotdeal_New3>(TableManager.TableType.Hotdeal_New3, row.Value.HotdealTableID);
            if (deal != null && deal.IsDisplay == 1)
                return new EventData { exposureType = type, hotdealID = deal.ID, storeTableID = deal.StoreTableID };
        }
        return null;
    }

    /// <summary>
    /// Offers the deal: the shop opens on its special category.
    /// </summary>
    public void ExecuteScheduledEvent(EventData eventData)
    {
        m_shown.Add(eventData.hotdealID);
        Debug.Log("EventScheduleManager: hot deal " + eventData.hotdealID + " (store " + eventData.storeTableID + ") at " + eventData.exposureType);
        m_adShop = Singleton<PopupUI>.Instance.GetPanel<PanelPopupShop>("PanelShopBack");
        m_adShop.Show(Enum_ShopCategoryType.Special, true);
    }

    public void PlayScheduledEvent(EventData.ExposureType type)
    {
        EventData eventData = GetScheduledEvent(type);
        if (eventData != null)
            ExecuteScheduledEvent(eventData);
    }

    /// <summary>
    /// Offers the exposure's deal unless it was already offered in this session.
    /// </summary>
    public void CheckData(EventData.ExposureType type)
    {
        EventData eventData = GetScheduledEvent(type);
        if (eventData != null && !m_shown.Contains(eventData.hotdealID))
            ExecuteScheduledEvent(eventData);
    }

    /// <summary>
    /// Takes back the offer still open when the screen that made it goes out.
    /// </summary>
    public void ClearADEvent()
    {
        if (m_adShop != null && m_adShop.gameObject.activeSelf)
            m_adShop.Out();
        m_adShop = null;
    }
}
