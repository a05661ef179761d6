/// <summary>
/// A player's account as the server sends it.
/// </summary>
public class Player
{
    public long SessionID;
}
