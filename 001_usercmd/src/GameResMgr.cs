/*
 * Hands out game assets from one of two sources. When MainEntry.m_flIsDev is false, or a call
 * forces it, they come from asset bundles or ResManager; otherwise they come from Resources
 * folders through AssetPathUtil paths. NPC, mount, prop and role bundles are fetched
 * asynchronously by the matching Load method and kept in fields, and the matching Get method reads
 * that field, so the load callback must have fired first or the getter logs and returns null.
 * Scene bundles go straight to their caller.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using System;

/// <summary>
/// 游戏资源管理
/// </summary>
public class GameResMgr : Singleton<GameResMgr>
{

    /// <summary>
    /// Each field stays null until its Load method's callback stores it; only the NPC field is
    /// reset, by UnLoadNpcAssetBundle.
    /// </summary>
    AssetBundle _npcAssetBundle;                // NPC AB.
    AssetBundle _mountAssetBundle;              // 坐骑AB.
    AssetBundle _propAssetBundle;               // 道具AB.
    AssetBundle _roleAssetBundle;               // 角色AB.

    /// <summary>
    /// Keyed by uint; UnLoadNpcAssetBundle unloads every value and empties the table.
    /// </summary>
    Dictionary<uint, AssetBundle> _dictMapABRes;           // 场景AB.

    public GameResMgr()
    {
        // Created here so UnLoadNpcAssetBundle can read Count without a null check.
        _dictMapABRes = new Dictionary<uint, AssetBundle>();
    }

    #region Public Functions.
    /// <summary>
    /// 获得界面用的模型，（母包里的资源才能被加载）
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public GameObject GetOwnerUIResourceObject(string name)
    {
        // Ignores MainEntry.m_flIsDev. The result is a fresh copy the caller must destroy, while a
        // missing prefab logs an error and yields null.
        GameObject prefab = Resources.Load<GameObject>(AssetPathUtil.GetGameUIPath(name));
        if (prefab == null)
        {
            Debuger.LogError("[GameResMgr.GetOwnerUIResourceObject() => 母包里的资源：" + name + "未找到!!!!]");
            return null;
        }
        return GameObject.Instantiate(prefab);
    }

    /// <summary>
    /// 获取界面ui预设
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public GameObject GetUIPrefabByName(string name, bool forceUseABRes = false)
    {
        // Bundle path: returns ResManager.GetGameObj's result as is, with no Instantiate and no
        // null log here. Only the Resources path below copies the prefab and reports a miss.
        if(forceUseABRes == true || MainEntry.m_flIsDev == false)
        {
            GameObject gameObj = ResManager.GetGameObj(name);

            return gameObj;
        }

        GameObject prefab = Resources.Load<GameObject>(AssetPathUtil.GetGameUIPath(name));
        if (prefab == null)
        {
            Debuger.LogError("[GameResMgr.GetUIPrefabByName() => 界面资源：" + name + "未找到!!!!]");
            return null;
        }
        GameObject gameObj2 = GameObject.Instantiate(prefab);

        return gameObj2;
    }

    /// <summary>
    /// Gets the mount by name.
    /// </summary>
    /// <returns>The mount by name.</returns>
    /// <param name="name">Name.</param>
    public GameObject GetMoutByName(string name, bool forceUseABRes = false)
    {
        GameObject prefab = null;
        if (forceUseABRes == true || MainEntry.m_flIsDev == false)
        {
            // Needs LoadMountAssetBundler to have completed. If it has not, this logs a warning
            // and then falls through to the error log and the null below.
            if (_mountAssetBundle == null)
            {
                Debuger.LogWarning("[GameResMgr.GetMoutByName() => 坐骑资源未加载到!!!]");
            }
            else
            {
                // LoadAsset finds the asset by its name inside the bundle; the as-cast turns an
                // asset that is not a GameObject into null.
                prefab = _mountAssetBundle.LoadAsset(name) as GameObject;
            }
        }
        else
        {
            prefab = Resources.Load<GameObject>(AssetPathUtil.GetGameMountPath(name));
        }
        if (prefab == null)
        {
            Debuger.LogError("[GameResMgr.GetMoutByName() => 坐骑资源：" + name + "未找到!!!!]");
            return null;
        }
        return GameObject.Instantiate(prefab);
    }

    /// <summary>
    /// 根据NPC名称获得模型
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public GameObject GetNpcPrefabByName(string name, bool forceUserABRes = false)
    {
        GameObject prefab = null;
        if (forceUserABRes == true || MainEntry.m_flIsDev == false)
        {
            // Depends on LoadNpcAssetBundler having finished, and on UnLoadNpcAssetBundle not
            // having run since, because that resets this field to null.
            if (_npcAssetBundle == null)
            {
                Debuger.LogWarning("[GameResMgr.GetNpcPrefabByName() => 场景npc assetbundle资源未加载到!!!]");
            }
            else
            {
                prefab = _npcAssetBundle.LoadAsset(name) as GameObject;
            }
        }
        else
        {
            prefab = Resources.Load<GameObject>(AssetPathUtil.GetGameNpcPath(name));
        }
        if (prefab == null)
        {
            Debuger.LogWarning("[GameResMgr.GetNpcPrefabByName() => 场景NPC资源" + name + "未找到!!!]");
            return null;
        }

        // Receives the source prefab, not the copy made below.
        MaterialCacheMgr.Instance.OnCheckCacheMaterial(prefab);

        GameObject obj = GameObject.Instantiate(prefab);

        // These two prefabs must have a direct child named Quad: FindChild returns null otherwise,
        // and .gameObject then throws. Each new copy gets its own SpriteSeqPic.
        if(name == "water_boll_boom" || name == "boom_fangkuai")
        {
            GameObject tempObj = obj.transform.FindChild("Quad").gameObject;
            tempObj.AddComponent<SpriteSeqPic>();
        }

        return obj;
    }

    /// <summary>
    /// 根据ROLE名称获得模型
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public GameObject GetRolePrefabByName(string name, bool forceUserABRes = false)
    {
        GameObject prefab = null;
        if (forceUserABRes == true || MainEntry.m_flIsDev == false)
        {
            // Same rule as for NPCs: LoadRoleAssetBundler must have finished first, or the result
            // is a warning and null.
            if (_roleAssetBundle == null)
            {
                Debuger.LogWarning("[GameResMgr.GetRolePrefabByName() => 场景role assetbundle资源未加载到!!!]");
            }
            else
            {
                prefab = _roleAssetBundle.LoadAsset(name) as GameObject;
            }

        }
        else
        {
            prefab = Resources.Load<GameObject>(AssetPathUtil.GetGameRolePath(name));
        }
        if (prefab == null)
        {
            Debuger.LogWarning("[GameResMgr.GetRolePrefabByName() => 场景ROLE资源" + name + "未找到!!!]");
            return null;
        }
        return GameObject.Instantiate(prefab);
    }
    /// <summary>
    /// 根据PROP名称获得模型
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public GameObject GetPropPrefabByName(string name, bool forceUserABRes = false)
    {
        GameObject prefab = null;
        if (forceUserABRes == true || MainEntry.m_flIsDev == false)
        {
            if (_propAssetBundle == null)
            {
                Debuger.LogWarning("[GameResMgr.GetPropPrefabByName() => 场景prop assetbundle资源未加载到!!!]");
            }
            else
            {
                prefab = _propAssetBundle.LoadAsset(name) as GameObject;
            }

        }
        else
        {
            prefab = Resources.Load<GameObject>(AssetPathUtil.GetGamePropPath(name));
        }
        if (prefab == null)
        {
            Debuger.LogWarning("[GameResMgr._propAssetBundle() => 场景PROP资源" + name + "未找到!!!]");
            return null;
        }
        return GameObject.Instantiate(prefab);
    }


    /// <summary>
    /// 获取材质
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public Texture GetTextureByName(string name, bool forceUserABRes = false)
    {
        Texture texture = null;
        // No null check or log here, so a missing texture returns null quietly. The bundle branch
        // goes through ResManager and does not use the model bundle fields.
        if (forceUserABRes || MainEntry.m_flIsDev == false)
        {
            texture = ResManager.GetResouse<Texture>(name);
        }
        else
        {
            string path = AssetPathUtil.GetIconPath(name);
            texture = Resources.Load<Texture>(path);
        }
        return texture;
    }

    public Texture GetUserIcon(uint icon, UserIconType type, bool forceUserABRes = false)
    {
        // Codes outside 1001–1006 fall back to 1001. The name is the code, an underscore and the
        // type's integer, so icon 2000 with a type whose value is 2 asks for 1001_2.
        if(icon < 1001 || icon > 1006)
        {
            icon = 1001;
        }

        int iType = (int)type;
        string name = icon.ToString() + "_" + iType.ToString();
        
        return GetTextureByName(name, forceUserABRes);
    }

    /// <summary>
    /// 根据技能获取预览prefabs
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public GameObject GetSkillPreviewByName(string name, bool forceUseABRes = false)
    {
        GameObject prefabs = null;
        // Uses GetTextureByName's choice of source, but copies the prefab and logs a warning when
        // nothing is found.
        if (forceUseABRes || MainEntry.m_flIsDev == false)
        {
            prefabs = ResManager.GetResouse<GameObject>(name);
        }
        else
        {
            string path = AssetPathUtil.GetSkillPreviewPath(name);
            prefabs = Resources.Load<GameObject>(path);
        }

        if (prefabs == null)
        {
            Debuger.LogWarning("[GameResMgr.GetSkillPreviewByName() => 未找到技能预览Prefabs, name:" + name + "]");
            return null;
        }
        return GameObject.Instantiate(prefabs);
    }

    /// <summary>
    /// 获取Xml
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public XmlDocument GetXmlByName(string name, bool forceABRes = false)
    {
        TextAsset xml = null;

        // The same switch as the other getters, written the other way round: Resources is used
        // only in dev mode without forceABRes.
        if (MainEntry.m_flIsDev && !forceABRes)
        {
            xml = Resources.Load<TextAsset>(AssetPathUtil.GetGameXmlPath(name));
        }
        else
        {
            xml = ResManager.GetResouse<TextAsset>(name);
        }

        if (xml != null)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external resources such as DTDs are not fetched during parsing.
            // Malformed text makes LoadXml throw an XmlException, which is not caught here.
            doc.XmlResolver = null;
            doc.LoadXml(xml.text);

            return doc;
        }

        // A missing asset gives null with no log, so callers must check the result.
        return null;
    }

    /// <summary>
    /// 加载道具Ab包
    /// </summary>
    public void LoadPropAssetBundler(Action callBack = null)
    {
        // When the bundle is already loaded, the callback runs at once, before this method
        // returns; otherwise it runs later, when the load completes.
        if (_propAssetBundle != null)
        {
            if (callBack != null)
            {
                callBack();
            }
            return;
        }

        // The URL serves as both path and tag. The completion stores the bundle and calls back
        // only when the returned tag matches, so the field is set before callBack runs and
        // callBack can already use GetPropPrefabByName.
        ResmgrNative.Instance.LoadAssetBundleFromCache(AssetPathUtil.PROP_RES_URL, AssetPathUtil.PROP_RES_URL, (ab, tag) =>
        {
            if (!string.Equals(tag, AssetPathUtil.PROP_RES_URL))
            {
                return;
            }
            _propAssetBundle = ab;
            if (callBack != null)
            {
                callBack();
            }
        });
    }

    /// <summary>
    /// 加载npcAssetbundle
    /// </summary>
    public void LoadNpcAssetBundler(Action callBack = null)
    {
        if (_npcAssetBundle != null)
        {
            if (callBack != null)
            {
                callBack();
            }
            return;
        }

        // Same flow as the prop loader; the stored bundle feeds GetNpcPrefabByName.
        ResmgrNative.Instance.LoadAssetBundleFromCache(AssetPathUtil.NPC_RES_URL, AssetPathUtil.NPC_RES_URL, (ab, tag) =>
        {
            if (!string.Equals(tag, AssetPathUtil.NPC_RES_URL))
            {
                return;
            }
            _npcAssetBundle = ab;
            if (callBack != null)
            {
                callBack();
            }
        });
    }



    /// <summary>
    /// 加载roleAssetbundle
    /// </summary>
    public void LoadRoleAssetBundler(Action callBack = null)
    {
        if (_roleAssetBundle != null)
        {
            if (callBack != null)
            {
                callBack();
            }
            return;
        }

        // Same flow as the prop loader; the stored bundle feeds GetRolePrefabByName.
        ResmgrNative.Instance.LoadAssetBundleFromCache(AssetPathUtil.ROLE_RES_URL, AssetPathUtil.ROLE_RES_URL, (ab, tag) =>
        {
            if (!string.Equals(tag, AssetPathUtil.ROLE_RES_URL))
            {
                return;
            }
            _roleAssetBundle = ab;
            if (callBack != null)
            {
                callBack();
            }
        });
    }

    /// <summary>
    /// 加载mountAssetbundle
    /// </summary>
    public void LoadMountAssetBundler(Action callBack = null)
    {
        if (_mountAssetBundle != null)
        {
            if (callBack != null)
            {
                callBack();
            }
            return;
        }

        // Same flow as the prop loader; the stored bundle feeds GetMoutByName.
        ResmgrNative.Instance.LoadAssetBundleFromCache(AssetPathUtil.MOUNT_RES_URL, AssetPathUtil.MOUNT_RES_URL, (ab, tag) =>
        {
            if (!string.Equals(tag, AssetPathUtil.MOUNT_RES_URL))
            {
                return;
            }
            _mountAssetBundle = ab;
            if (callBack != null)
            {
                callBack();
            }
        });
    }


    /// <summary>
    /// 加载Scene场景uiAssetbundle
    /// </summary>
    public void LoadSceneAssetBundler(uint mapID, Action<AssetBundle> callBack)
    {
        // Nothing is cached or tracked here: every call asks ResmgrNative again and hands the
        // bundle to callBack, so unloading it is left to the caller. A null callBack is skipped.
        string path = AssetPathUtil.GetScenePath(mapID.ToString());
        ResmgrNative.Instance.LoadAssetBundleFromCache(path, path, (ab, tag) =>
        {
            if (!string.Equals(tag, path))
            {
                return;
            }
            if (callBack != null)
            {
                callBack(ab);
            }
        });
    }

    /// <summary>
    /// Like LoadSceneAssetBundler, but it takes a scene name and returns it with the bundle, so one
    /// handler can tell apart several loads in flight.
    /// </summary>
    public void LoadSceneBundler(string name, Action<AssetBundle, string> callBack)
    {
        string path = AssetPathUtil.GetScenePath(name);
        ResmgrNative.Instance.LoadAssetBundleFromCache(path, path, (ab, tag) =>
        {
            if (!string.Equals(tag, path))
            {
                return;
            }
            if (callBack != null)
            {
                callBack(ab, name);
            }
        });
    }
    /// <summary>
    /// Unload(true) also destroys assets already loaded from the bundles, so live instances lose
    /// their meshes, materials and textures; false frees only the bundle data. Mount, prop and role
    /// bundles stay loaded.
    /// </summary>
    public void UnLoadNpcAssetBundle(bool unloadAllLoadedObjects = true)
    {
        if (_npcAssetBundle != null)
        {
            _npcAssetBundle.Unload(unloadAllLoadedObjects);
            // Nulling the field makes a later LoadNpcAssetBundler load the bundle afresh instead
            // of taking its already-loaded shortcut.
            _npcAssetBundle = null;
        }

        if (_dictMapABRes.Count > 0)
        {
            var values = _dictMapABRes.Values;
            foreach (var value in values)
            {
                value.Unload(unloadAllLoadedObjects);
            }
            _dictMapABRes.Clear();
        }
    }
    #endregion
}
