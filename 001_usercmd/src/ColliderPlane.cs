/*
 * A wall segment from _vec_0 to _vec_1, with its normal.
 */
using UnityEngine;

public class ColliderPlane
{
    public Vector3 _vecNormal;
    public Vector3 _vec_0;
    public Vector3 _vec_1;
}
