/*
 * Static helpers for finding, reparenting and configuring GameObjects and their descendants.
 */
using UnityEngine;

public class ObjectUtil
{
    /// <summary>
    /// Depth-first: each child's whole subtree is searched before its next sibling, the first match
    /// wins, obj itself is never compared, and null means no descendant has that name.
    /// </summary>
    public static Transform GetObjTransform(GameObject obj, string findName)
    {
        for (int i = 0; i < obj.transform.childCount; ++i)
        {
            Transform trans = obj.transform.GetChild(i);
            if (trans.name == findName)
            {
                return trans;
            }
            else
            {
                Transform retTrans = GetObjTransform(trans.gameObject, findName);
                if (retTrans != null)
                {
                    return retTrans;
                }
            }
        }
		return null;
    }

    public static void SetParent(GameObject obj, Transform parent)
    {
        if (obj == null)
        {
            return;
        }
        // Position and rotation are reset relative to the new parent; scale is left as is.
        obj.transform.parent = parent;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localEulerAngles = Vector3.zero;
    }

    public static void SetLayer(Transform trans, int layer)
    {
        if (trans != null)
        {
            // Passing true includes inactive descendants, and trans itself is in the result.
            Transform[] childArray = trans.GetComponentsInChildren<Transform>(true);
            foreach (Transform child in childArray)
            {
                child.gameObject.layer = layer;
            }
        }
    }

    public static void SetEnable<T>(GameObject obj, bool isEnable) where T : Behaviour
    {
        if (obj == null)
        {
            return;
        }
        // Also covers obj itself and inactive children.
        T[] comps = obj.GetComponentsInChildren<T>(true);
        if (comps != null && comps.Length > 0)
        {
            foreach (var comp in comps)
            {
                comp.enabled = isEnable;
            }
        }
    }
}
