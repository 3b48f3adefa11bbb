/*
 * Runs the battle stage. Begin loads the NPC asset bundles, then the bundle manifest (first battle
 * only), then the map's scene bundle and all its dependency bundles, and only after that starts
 * the async scene load. Update polls that load; when it finishes, it runs the one-time scene setup
 * and tells BallCmdModel the scene is ready. End unloads the scene and dependency bundles along
 * with their loaded objects, and clears the managers that held battle state. _manifest is kept
 * across battles, so later battles skip loading it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 玩家战斗阶段的类；
/// </summary>
public class BattleStage : GameStage
{
    /// <summary>
    /// Set once the scene setup in Update has run, so that setup happens only once per Begin; End
    /// resets it.
    /// </summary>
    public bool m_flStageStartRun;
    /// <summary>
    /// Names of dependency bundles still awaited; the scene load starts when this list becomes
    /// empty.
    /// </summary>
    List<string> _listLoadingPath = new List<string>();
    List<AssetBundle> _listDepend = new List<AssetBundle>();
    AssetBundleManifest _manifest;
    AssetBundle _sceneAssetBundle;
    AsyncOperation _sceneAsync;
    uint _mapID;
    public BattleStage()
        : base()
    {
    }

    public override void Begin()
    {
        base.Begin();
        this.m_flStageStartRun = false;
        _sceneAsync = null;
        // The map id is captured here and used as both the scene bundle key and the scene name.
        _mapID = Singleton<BallCmdModel>.Instance.m_mapID;
        Singleton<GameResMgr>.Instance.LoadNpcAssetBundler(OnNpcAssetBundlerComplete);
    }

    void OnMountAssetBundleComplete()
    {
        Singleton<GameResMgr>.Instance.LoadNpcAssetBundler(OnNpcAssetBundlerComplete);
    }
    void OnNpcAssetBundlerComplete()
    {
        LoadScene();
    }
    void OnRoleAssetBundleComplete()
    {
        LoadScene();
    }

    void LoadScene()
    {
        if (_manifest == null)
        {
            // The manifest bundle is loaded only when no manifest is held yet. Its callback then
            // continues into the scene bundle load.
            Action<AssetBundle, string> action = (ab, tag) =>
            {
                _manifest = (AssetBundleManifest)ab.LoadAsset("AssetBundleManifest");
                Singleton<GameResMgr>.Instance.LoadSceneAssetBundler(_mapID, OnSceneAssetBundleComplete);
            };
            Singleton<GameResMgr>.Instance.LoadSceneBundler("scene", action);
        }
        else
        {
            Singleton<GameResMgr>.Instance.LoadSceneAssetBundler(_mapID, OnSceneAssetBundleComplete);
        }
    }
    void OnSceneAssetBundleComplete(AssetBundle ab)
    {
        _listDepend.Clear();
        _listLoadingPath.Clear();
        _sceneAssetBundle = ab;
        if (_manifest != null)
        {
            // Dependencies are looked up by the map id as a string. With no manifest, or no
            // dependencies, the scene load starts at once.
            String[] deps = _manifest.GetAllDependencies(_mapID.ToString());
            if (deps != null && deps.Length > 0)
            {
                for (int i = 0; i < deps.Length; ++i)
                {
                    Singleton<GameResMgr>.Instance.LoadSceneBundler(deps[i], OnCheckLoadedDepend);
                    this._listLoadingPath.Add(deps[i]); //加入map里面所有的依赖项
                }
            }
            else
            {
                _sceneAsync = Application.LoadLevelAsync(_mapID.ToString());
            }
        }
        else
        {
            _sceneAsync = Application.LoadLevelAsync(_mapID.ToString());
        }
    }

    void OnCheckLoadedDepend(AssetBundle ab, string tag)
    {
        _listDepend.Add(ab);
        // Each returned bundle is kept so End can unload it. The scene load starts only when the
        // last pending name has come back.
        if (this._listLoadingPath.Contains(tag))
        {
            this._listLoadingPath.Remove(tag);
        }
        if (_listLoadingPath.Count == 0)  //依赖项加入完成之后才精细我真正的场景加载
        {
            _sceneAsync = Application.LoadLevelAsync(_mapID.ToString());
        }
    }
    public override void Update()
    {
        base.Update();
        if (this.m_flStageStartRun)
        {
            return;
        }
        if (_sceneAsync == null)
        {
            return;
        }
        if (_sceneAsync.isDone == false)
        {
            return;
        }
        // The flag is set first so this setup block never repeats while the stage stays active.
        this.m_flStageStartRun = true;
        SetLightLayer();
        Singleton<GameUnitResPool>.Instance.InitFixedUnitRes();
        Singleton<SceneMgr>.Instance.InitScene(Singleton<BallCmdModel>.Instance.m_mapID);
        Singleton<BallCmdModel>.Instance.ReqLoadSceneComplete();
        if (_sceneAssetBundle != null)
        {
            // Unload(false) frees the bundle itself but keeps the scene objects already loaded
            // from it.
            _sceneAssetBundle.Unload(false);
        }
    }
    public override void LateUpdate()
    {
        Singleton<SceneMgr>.Instance.Update();
    }
    private void SetLightLayer()
    {
        GameObject lightObj = GameObject.Find("RealLight");
        if (lightObj != null)
        {
            Light light = lightObj.GetComponent<Light>();
            // Limits the light to layer 8 only.
            light.cullingMask = 1 << Const.Layer_Unit;
        }
    }
    public override void End()
    {
        base.End();
        Singleton<SceneMgr>.Instance.Clear();
        if (_sceneAssetBundle != null)
        {
            // Unload(true) also destroys objects loaded from these bundles, so it runs only when
            // the battle stage ends.
            _sceneAssetBundle.Unload(true);
            _sceneAssetBundle = null;
        }
        if (_listDepend != null && _listDepend.Count > 0)
        {
            for (int i = 0; i < _listDepend.Count; ++i)
            {
                _listDepend[i].Unload(true);
            }
            _listDepend.Clear();
        }

        if (_listLoadingPath != null)
        {
            _listLoadingPath.Clear();
        }
        Singleton<EffectManager>.Instance.Clear();
        SrvMoveMgr.Instance.Clear();
        CollisionCheckMgr.Instance.Clear();
        this.m_flStageStartRun = false;
        _sceneAsync = null;
        if (MicPhoneCenter.instance != null)
        {
            MicPhoneCenter.instance.DegisterMic();
        }

        AvatarManager.Instance.Clear();
    }

    void OverDrawTool()
    {
        string _ground1 = "GameOnly/static/m_first_ground/polySurface1";
        string _ground2 = "GameOnly/static/m_first_ground/polySurface2";
        MeshRenderer groundRenderer1 = GameObject.Find(_ground1).GetComponent<MeshRenderer>();
        MeshRenderer groundRenderer2 = GameObject.Find(_ground2).GetComponent<MeshRenderer>();
        groundRenderer1.material.renderQueue = 2001;
        groundRenderer2.material.renderQueue = 2002;
    }
}
