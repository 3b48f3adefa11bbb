/*
 * Keeps per-name pools of inactive unit and mount GameObjects so they can be reused instead of
 * loaded again. The get methods take the oldest pooled object for a name, load a fresh one from
 * GameResMgr when none is pooled, and make sure the result is active. ReturnUnitRes deactivates an
 * object, parents it under the scene's pool root and appends it, but destroys it instead when its
 * name is empty or its list is full. Units and mounts share one dictionary keyed only by name.
 * Update shows queued objects a few per call, and ClearAllUnitRes destroys everything pooled.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameUnitResPool : Singleton<GameUnitResPool>
{
    /// <summary>
    /// Per-name cap: once a list holds 100 objects, further returns for that name are destroyed.
    /// </summary>
    private const int Res_Max_Len = 100;
    private Dictionary<string, List<GameObject>> _dictUnitResPool;
    /// <summary>
    /// Objects waiting to be shown by Update; returning an object removes it from here so it is not
    /// reactivated while pooled.
    /// </summary>
    private List<GameObject> _lstWaitShowDisplayobject;

    public GameUnitResPool()
    {
        _dictUnitResPool = new Dictionary<string, List<GameObject>>();
        _lstWaitShowDisplayobject = new List<GameObject>();
    }

    /// <summary>
    /// Pooled objects are taken from index 0 and returned at the end, so reuse is first-in
    /// first-out.
    /// </summary>
    public GameObject GetUnitRes(string resName)
    {
        GameObject obj = null;

        if (_dictUnitResPool.ContainsKey(resName))
        {
            var list = _dictUnitResPool[resName];

            if (list != null && list.Count > 0)
            {
                obj = list[0];
                list.RemoveAt(0);
            }
        }

        //如果没有从池子中获取

        if (obj == null)
        {
            //从原始中获取
            obj = Singleton<GameResMgr>.Instance.GetNpcPrefabByName(resName);
        }

        #region 一个不靠谱的hack、在modified的地方加了这个hack
        if (obj != null && !obj.activeSelf)
        {
            obj.SetActive(true);
        }
        #endregion

        return obj;
    }

    /// <summary>
    /// 载具
    /// </summary>
    /// <param name="resName"></param>
    /// <returns></returns>
    public GameObject GetMountRes(string resName)
    {
        // Works like GetUnitRes but loads through GetMoutByName, and reads the same dictionary, so
        // a name used for both kinds draws from one list.
        GameObject obj = null;

        if (_dictUnitResPool.ContainsKey(resName))
        {
            var list = _dictUnitResPool[resName];

            if (list != null && list.Count > 0)
            {
                obj = list[0];
                list.RemoveAt(0);
            }
        }

        //如果没有从池子中获取

        if (obj == null)
        {
            //从原始中获取
            obj = Singleton<GameResMgr>.Instance.GetMoutByName(resName, true);
        }

        if (obj != null && !obj.activeSelf)
        {
            obj.SetActive(true);
        }

        return obj;
    }

    /// <summary>
    /// 回收怪兽
    /// </summary>
    /// <param name="unit"></param>
    public void ReturnUnitRes(UnitBase unit)
    {   
        if (unit == null)
            return;

        ReturnUnitRes(unit.m_resName, unit.ResModel);
    }

    public void ReturnUnitRes(string resName, GameObject displayObject)
    {
        // An object without a usable name cannot be pooled, so it is destroyed at once.
        if (string.IsNullOrEmpty(resName) || displayObject == null)
        {
            if (displayObject != null)
            {
                GameObject.DestroyImmediate(displayObject);
            }
            return;
        }

        List<GameObject> list;

        if (_dictUnitResPool.ContainsKey(resName))
        {
            list = _dictUnitResPool[resName];

            //如果数量超过了,销毁
            if (list.Count >= Res_Max_Len)
            {
                GameObject.DestroyImmediate(displayObject);
                return;
            }
        }
        else
        {
            list = new List<GameObject>();
            _dictUnitResPool.Add(resName, list);
        }

        if (_lstWaitShowDisplayobject.Contains(displayObject))
        {
            _lstWaitShowDisplayobject.Remove(displayObject);
        }

        // Deactivated before being stored so a pooled object is not visible; the get methods
        // reactivate it on reuse.
        displayObject.SetActive(false);
        list.Add(displayObject);

        displayObject.transform.SetParent(Singleton<SceneUtils>.Instance.m_resPoolRootTransform);
    }

    public void Update()
    {
        if (_lstWaitShowDisplayobject == null || _lstWaitShowDisplayobject.Count == 0)
        {
            return;
        }
        // At most five objects are activated per call, so with 12 queued, successive calls show 5,
        // 5, then 2.
        var total = _lstWaitShowDisplayobject.Count > 5 ? 5 : _lstWaitShowDisplayobject.Count;

        for (int i = 0; i < total; i++)
        {
            if (_lstWaitShowDisplayobject[i] != null)
            {
                _lstWaitShowDisplayobject[i].SetActive(true);
                MaterialCacheMgr.Instance.OnCheckSetMatByCache(_lstWaitShowDisplayobject[i]);
            }
        }

        // Removes exactly the entries handled this call, including null ones skipped above.
        _lstWaitShowDisplayobject.RemoveRange(0, total);
    }

    /// <summary>
    /// 全部删除
    /// </summary>
    public void ClearAllUnitRes()
    {
        if (_dictUnitResPool != null && _dictUnitResPool.Count > 0)
        {
            var keyEnum = _dictUnitResPool.Keys;

            foreach (string key in keyEnum)
            {
                List<GameObject> objList = _dictUnitResPool[key];

                if (objList == null)
                    continue;

                for (int i = 0; i < objList.Count; i++)
                {
                    if (objList[i] != null)
                    {
                        GameObject.DestroyImmediate(objList[i]);
                        objList[i] = null;
                    }
                }
            }
                  // Only list slots are overwritten inside the loop and no keys change, so the
                  // dictionary itself is cleared after the loop.
                  _dictUnitResPool.Clear();
        }
    }



    //--------------------------------------------------------------------
    //进入场景时预先加载一些资源
    #region 进入场景预先加载资源
    private Transform _fixedUnitObjParent;

    private Transform FixedUnitObjParent
    {
        get
        {
            // Looked up once by path and cached for later calls.
            if (_fixedUnitObjParent == null)
            {
                var obj = GameObject.Find("UI Root/ExplodePoolParent").gameObject;
                _fixedUnitObjParent = obj.transform;
            }

            return _fixedUnitObjParent;
        }
    }

    public void InitFixedUnitRes()
    {
    }

    /// <summary>
    /// 创建出现池中的怪物
    /// </summary>
    /// <param name="name">名字</param>
    /// <param name="len">池长度</param>
    private List<GameObject> CreatePoolObjByName(string name, int len)
    {
        var list = new List<GameObject>();

        for (int i = 0; i < len; i++)
        {
            var obj = Singleton<GameResMgr>.Instance.GetNpcPrefabByName(name);

            // Stops at the first failed load, so the returned list may hold fewer than len
            // objects.
            if (obj == null)
                break;
            obj.SetActive(false);
            obj.transform.SetParent(FixedUnitObjParent);
            list.Add(obj);
        }

        return list;
    }
    #endregion
}
