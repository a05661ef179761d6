/// <summary>
/// The challenge saga's hearts, kept on the device: how many there are and when the next one
/// started to refill (UTC ticks).
/// </summary>
public class JSONSaga
{
    public int stamina;
    public long recovertime;
}
