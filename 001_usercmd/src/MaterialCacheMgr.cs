/*
 * Caches materials by name so objects with 2D animations can later be switched to a shared cached
 * material. OnCheckCacheMaterial collects materials from an object whose name begins with a "mat"
 * segment and from the MeshRenderers on its DKAnim2d children, keeping the first material seen for
 * each key. OnCheckSetMatByCache later assigns a cached material to each DKAnim2d renderer whose
 * material name matches a key. Keys are the material name up to its first '(', and Destroy
 * releases every cached material.
 */
using System.Collections.Generic;
using UnityEngine;

//材质缓存管理器
public class MaterialCacheMgr
{
    private Dictionary<string, Material> _dicCacheMaterial = new Dictionary<string, Material>();

    private static MaterialCacheMgr m_instance = null;
    /// <summary>
    /// Created on first access and reused afterwards.
    /// </summary>
    public static MaterialCacheMgr Instance
    {
        get
        {
            if (m_instance == null)
                m_instance = new MaterialCacheMgr();

            return m_instance;
        }
    }

    public void Init()
    {
        GameObject obj1 = Singleton<GameResMgr>.Instance.GetNpcPrefabByName("mat_transflow01");
        GameObject obj2 = Singleton<GameResMgr>.Instance.GetNpcPrefabByName("mat_transflow02");

        // Both loaded objects are moved to -1000, -1000.
        obj1.transform.position = new Vector3(-1000, -1000, 0);
        obj2.transform.position = new Vector3(-1000, -1000, 0);
    }

    /// <summary>
    /// 检查并做材质缓存
    /// 销毁资源前，对A材质进行检索，设置最近指向的B材质
    /// </summary>
    public void OnCheckCacheMaterial(GameObject obj)
    {
        string[] strs = obj.name.Split('_');
        // Only names split by '_' whose first segment is "mat", such as "mat_transflow01", enter
        // this branch.
        if (strs.Length > 1)
        {
            if (strs[0] == "mat")
            {
                Material mat = null;
                MeshRenderer meshND = obj.GetComponent<MeshRenderer>();
                if (meshND != null)
                {
                    if (meshND.sharedMaterial != null)
                    {
                        mat = meshND.sharedMaterial;
                    }
                    else if (meshND.materials != null && meshND.materials.Length > 0)
                    {
                        mat = meshND.materials[0];
                    }

                    if (mat != null)
                    {
                        var strs1 = mat.name.Split('(');
                        if (strs1.Length > 0)
                        {
                            // Text before the first '(' is the key: "flow(Instance)" gives "flow",
                            // while "flow (Instance)" keeps the trailing space as "flow ".
                            string matName = strs1[0];
                            if (!_dicCacheMaterial.ContainsKey(matName))
                            {
                                _dicCacheMaterial.Add(matName, mat);
                                // Returns only when a new entry is added; if the key already
                                // exists, the DKAnim2d scan below still runs.
                                return;
                            }
                        }
                    }
                }
            }
        }

        //解析DKAnim2D
        var arryAnims = obj.GetComponentsInChildren<DKAnim2d>(true);

        foreach (var item in arryAnims)
        {
            var meshND = item.gameObject.GetComponent<MeshRenderer>();

            Material mat = null;

            if (meshND.sharedMaterial != null)
            {
                mat = meshND.sharedMaterial;
            }
            else if (meshND.materials != null && meshND.materials.Length > 0)
            {
                mat = meshND.materials[0];
            }

            if (mat != null)
            {
                var strs2 = mat.name.Split('(');
                if (strs2.Length > 0)
                {
                    // This branch appends a space to the key, so "flow(Instance)" is stored here
                    // as "flow ".
                    string matName = strs2[0] + " ";

                    // Existing keys are kept, so the first material seen for a name stays cached.
                    if (!_dicCacheMaterial.ContainsKey(matName))
                    {
                        _dicCacheMaterial.Add(matName, mat);
                    }
                }
            }
        }
    }

    public Material GetCacheMaterial(string name)
    {
        if (_dicCacheMaterial.ContainsKey(name))
        {
            return _dicCacheMaterial[name];
        }
        return null;
    }

    /// <summary>
    /// 对资源查找时，在UNITBASE的构造函数中调用即按需求设置已缓存的材质
    /// </summary>
    /// <param name="tarObj"></param>
    public void OnCheckSetMatByCache(GameObject tarObj)
    {
        //解析DKAnim2D
        var arryAnims = tarObj.GetComponentsInChildren<DKAnim2d>(true);

        foreach (var item in arryAnims)
        {
            var meshND = item.gameObject.GetComponent<MeshRenderer>();

            Material mat = meshND.sharedMaterial;
            
            var strs2 = mat.name.Split('(');
            if (strs2.Length > 0)
            {
                // The lookup key is the text before '(' with no space appended.
                string matName = strs2[0] ;

                Material cacheMat = GetCacheMaterial(matName);

                if (cacheMat != null)
                {
                    // Assigning through material replaces the renderer's material with the cached
                    // one.
                    meshND.material = cacheMat;
                }
            }
        }
    }

    public void Destroy()
    {
        // Each cached material is destroyed, then the dictionary is emptied, so GetCacheMaterial
        // returns null until caching runs again.
        foreach (Material item in _dicCacheMaterial.Values)
        {
            GameObject.Destroy(item);
        }
        _dicCacheMaterial.Clear();
    }
}
