// Shop tab of an item, cast from ShopConfig.Type (as ShopType).
public enum ShowType
{
    Equip = 1,
    Bomb = 2,
}
