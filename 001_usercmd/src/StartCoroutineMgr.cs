/*
 * Attaches itself on demand to any GameObject, so other code can run coroutines on that object and
 * get a callback when it is disabled. The coroutines belong to this component, so they stop when
 * the object is deactivated or destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
public class StartCoroutineMgr : MonoBehaviour
{
    public System.Action doDisableFun;


    public static void AddCoroutine(GameObject obj, IEnumerator ie)
    {
        StartCoroutineMgr ctrl = obj.GetComponent<StartCoroutineMgr>();
        if (ctrl == null)
        {
            ctrl = obj.AddComponent<StartCoroutineMgr>();
        }
        ctrl.DoCoroutine(ie);
    }

    public void DoCoroutine(IEnumerator ie)
    {
        StartCoroutine(ie);
    }

    public static void AddOnDisable(GameObject obj, System.Action fun)
    {
        StartCoroutineMgr ctrl = obj.GetComponent<StartCoroutineMgr>();
        if (ctrl == null)
        {
            ctrl = obj.AddComponent<StartCoroutineMgr>();
        }
        // Removing first keeps the same delegate from being registered twice.
        ctrl.doDisableFun -= fun;
        ctrl.doDisableFun += fun;
    }

    public static void SetOnDisable(GameObject obj, Action fun)
    {
        StartCoroutineMgr ctrl = obj.GetComponent<StartCoroutineMgr>();
        if (ctrl == null)
        {
            ctrl = obj.AddComponent<StartCoroutineMgr>();
        }
        // Replaces every callback added earlier.
        ctrl.doDisableFun = fun;
    }

    public void OnDisable()
    {
        if (doDisableFun != null)
        {
            this.doDisableFun();
        }
    }
}
