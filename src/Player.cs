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
}
