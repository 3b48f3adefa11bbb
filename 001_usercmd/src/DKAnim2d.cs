// 2D animation component on effect models; MaterialCacheMgr caches and swaps the material of the
// MeshRenderer beside it.
using UnityEngine;

public class DKAnim2d : MonoBehaviour
{
}
