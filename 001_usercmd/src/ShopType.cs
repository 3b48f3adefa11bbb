// ShopConfig.Type of the items ShopDataModel lists: 1 role equipment, 2 bomb.
public enum ShopType
{
    Equip = 1,
    Bomb = 2,
}
