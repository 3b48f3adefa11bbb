/*
 * Finds UI objects by name under a panel root with a depth-first search and caches each hit in a
 * dictionary, so later lookups of the same name skip the tree walk. The root comes either from the
 * constructor, which searches under the UI Root object, or from SetPanelRoot.
 */
using UnityEngine;
using System.Collections.Generic;

public class OPLogicBase
{
    public GameObject m_gameObj = null;

    private Dictionary<string, GameObject> _objDic = new Dictionary<string, GameObject>();

    public OPLogicBase() { }

    public OPLogicBase(string name)
    {
        m_gameObj = GetPanelRoot(name);
    }

    /// <summary>
    /// Entries cached from the previous root are cleared.
    /// </summary>
    public void SetPanelRoot(GameObject objRoot)
    {
        m_gameObj = objRoot;
        _objDic.Clear();
    }

    void _OnCheckInit(string name, GameObject obj)
    {
        if (_objDic.ContainsKey(name))
        {
            Debug.LogError("[OPLogicBase:] : the same uigameobject named == " + name);
            return;
        }
        _objDic.Add(name, obj);
    }

    public GameObject OnGetGameObjectByDic(string name)
    {
        if (_objDic.ContainsKey(name))
        {
            return _objDic[name];
        }

        return null;
    }

    /// <summary>
    /// Misses are not cached, so a name that is not found is searched for again on every call.
    /// </summary>
    public GameObject GetGameObject(string childName)
    {
        GameObject tObj = OnGetGameObjectByDic(childName);
        if (tObj != null)
            return tObj;

        tObj = GetGameObject(m_gameObj, childName);
        if (tObj != null)
        {
            _OnCheckInit(childName, tObj);
        }

        return tObj;
    }

    public T GetComponent<T>(string childName)
    {
        GameObject obj = this.GetGameObject(childName);
        if (obj == null)
        {
            return default(T);
        }

        return obj.GetComponent<T>();
    }


    /// <summary>
    /// A pre-order search: it returns obj itself when its name matches, otherwise the first match
    /// found child by child.
    /// </summary>
    public static GameObject GetGameObject(GameObject obj, string childName)
    {
        if (obj == null)
        {
            return null;
        }

        if (obj.name == childName)
            return obj;

        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform child = obj.transform.GetChild(i);
            GameObject objTmp = GetGameObject(child.gameObject, childName);
            if (objTmp != null)
                return objTmp;
        }
        return null;
    }

    public static GameObject GetPanelRoot(string name)
    {
        GameObject obj = GameObject.Find("UI Root");
        if (obj != null)
        {
            GameObject temp = GetGameObject(obj, name);
            return temp;
        }

        return null;
    }
}
