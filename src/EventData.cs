/// <summary>
/// A scheduled event: the hot deal to offer at one point of the game (its exposure).
/// </summary>
public class EventData
{
    public enum ExposureType
    {
        Entrance_Classic,
        Entrance_Rush,
        Entrance_Bingo,
        After_FreeRoulette,
        After_PrimeumRoulette,
    }

    public ExposureType exposureType;
    public int hotdealID;
    public int storeTableID;
}
