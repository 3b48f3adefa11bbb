/*
 * Holder pairing an integer key with a Transform, both set by the constructor.
 */
using UnityEngine;

public class TransformData  {
	public int Key;
	public Transform Value;

    public TransformData(int kk, Transform tt)
    {
        Key = kk;
        Value = tt;
    }
}
