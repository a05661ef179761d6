/// <summary>
/// One entry of a player's match history.
/// </summary>
public class PlayHistory
{
}
