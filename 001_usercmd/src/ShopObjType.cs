// WidNode.State as ShopDataModel reads it: Act (not yet owned, the role's own model or the default
// bomb is shown) and Use (equipped, as PropUseType.Using).
public enum ShopObjType
{
    Act = 0,
    Use = 3,
}
