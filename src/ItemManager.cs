/// <summary>
/// Declares an item manager with no members beyond its Singleton base.
/// </summary>
public class ItemManager : Singleton<ItemManager>
{
}
