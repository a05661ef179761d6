/// <summary>
/// One entry of a player's single-play history.
/// </summary>
public class SingleHistory
{
}
