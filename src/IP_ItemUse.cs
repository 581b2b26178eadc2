/// <summary>
/// Called on a member's passive when an item is used on the member.
/// </summary>
public interface IP_ItemUse
{
    void ItemUse(UseitemBase itembase);
}
