// Shake effect on a bomb model; the shop preview turns it off (ShowMgr.Setbomb).
using UnityEngine;

public class BombShakeFx : MonoBehaviour
{
}
