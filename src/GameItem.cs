/// <summary>
/// An item the player holds: its table id and how many uses are left.
/// </summary>
public class GameItem
{
    public int TableID;
    public int DurablePoint;
}
