// Kind of object a bullet flies as: the server's ObjType, and the index into
// BulletMgr.m_arrBulletTypeName ("Cell", "Player", "Bomb", "Itembase", "NpcBox", "Dart").
public enum BulletType
{
    Player = 1,
    Bomb = 2,
    NpcBox = 4,
    Dart = 5,
}
