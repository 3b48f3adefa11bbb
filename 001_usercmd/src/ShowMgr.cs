/*
 * Runs a preview stage for a shop screen: a prefab with player and bomb anchors and a camera that
 * renders into a RenderTexture, exposed as CameraTexture. Init must be called first, since
 * SetEquip and Setbomb place objects under the anchors it finds. Each role id and bomb id gets one
 * preview object, created on first request and cached in a dictionary; selecting another hides the
 * current one and shows the cached one. UpdatePlayerRotation, called each frame, turns the active
 * player by dragging and keeps it spinning briefly after a fast release.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShowMgr : IDisposable
{
    private static string SHOWNAME = "Show";
    private static string OBJNAME = "3DShow";
    private static string PLAYERPOSNAME = "PlayerPos";
    private static string BOMBPOSNAME = "BombPos";

    private Dictionary<int, Player> _playerDic;
    private Dictionary<int, GameObject> _bombDic;
    private Player _activePlayer;
    private GameObject _activeBombObj;
    private GameObject _selfObj;
    private Transform _playerPosTrans;
    private Transform _bombPosTrans;
    private Camera _camera;
    private RenderTexture _renderTex;
    /// <summary>
    /// True only when InitObj created the texture, so Dispose never destroys a texture the camera
    /// already had.
    /// </summary>
    private bool _ownsRenderTex;
    private int _width = 1024;
    private int _height = 1024;
    /// <summary>
    /// Source of preview player ids; the first is 1 and Dispose resets it.
    /// </summary>
    private uint _showPlayerId;

    /// <summary>
    /// Drag rotation axis: mostly y, tilted slightly toward -z.
    /// </summary>
    private Vector3 _rotateDir;
    private bool _isSlide;
    private Vector3 _vec3StartPos;
    private Vector3 _vec3PreviousPos;
    private Vector3 _vec3Offset;
    private Vector3 _vec3Dir;
    private Vector3 _vec3FinalOffset;
    private float _curTotalAngle;
    private float _fAngle;
    private bool _isTouchDown;

    public ShowMgr()
    {
        _rotateDir = new Vector3(0, 1, -0.2f);
        _playerDic = new Dictionary<int, Player>();
        _bombDic = new Dictionary<int, GameObject>();
    }

    public void Init()
    {
        InitObj();
    }

    public RenderTexture CameraTexture
    {
        get { return _renderTex; }
    }

    /// <summary>
    /// 初始化购物界面物体
    /// </summary>
    private void InitObj()
    {
        // Loaded once; later calls reuse the object and only look up its children again.
        if (_selfObj == null)
        {
            _selfObj = GameResMgr.Instance.GetPropPrefabByName(SHOWNAME, false);
        }

        if (_selfObj != null)
        {
            _playerPosTrans = _selfObj.transform.Find(PLAYERPOSNAME);
            _bombPosTrans = _selfObj.transform.Find(BOMBPOSNAME);
            _camera = _selfObj.transform.Find("Camera").GetComponent<Camera>();
            // Without a camera nothing is rendered and CameraTexture stays null.
            if (_camera == null)
            {
                return;
            }
            _renderTex = _camera.targetTexture;
            if (_renderTex == null)
            {
                // Built only when the camera has no target texture. HideAndDontSave keeps Unity
                // from unloading it with unused assets, so Dispose destroys it explicitly.
                _renderTex = new RenderTexture(_width, _height, 1);
                _ownsRenderTex = true;
                _renderTex.hideFlags = HideFlags.HideAndDontSave;
                _renderTex.generateMips = false;
                _renderTex.format = RenderTextureFormat.ARGB32;
                _renderTex.filterMode = FilterMode.Trilinear;
                _renderTex.anisoLevel = 4;
            }
            _camera.targetTexture = _renderTex;
        }
        
    }

    public void SetEquip(ShowItemData itemData)
    {
        // A null item shows the default role.
        int id = 0;
        if (itemData == null)
        {
            id = Const.NORMALROLEID;
        }
        else
        {
            id = itemData.CurUseEquipID;
        }
        // The current player is hidden before the lookup, so a missing role config returns with
        // nothing shown.
        SetIsActiveEquip(_activePlayer, false);
        if (!_playerDic.ContainsKey(id))
        {
            RoleConfig roleCfg = RoleConfig.Get(id);
            if (roleCfg == null)
            {
                Debuger.Log("RoleConfig未找到关键 id = " + id);
                return;
            }
            // Given to the factory with the new player; it hides that player unless it is the
            // active one, since SetIsActiveEquip skips players that have not finished loading.
            Action<Player> action = (callPlayer) =>
            {
                if (_activePlayer != callPlayer) SetIsActiveEquip(callPlayer, false);
            };
            var player = new usercmd.MsgPlayer()
            {
                Id = ++_showPlayerId,
                Carrer = (uint)roleCfg.Id
            };
            PlayerDataModel playerDataModel = new PlayerDataModel(player, roleCfg);
            Player mPlayer = Singleton<UnitFactory>.Instance.CreateShowPlayer<PlayerDataModel>(playerDataModel, _playerPosTrans, action);
            _playerDic.Add(id, mPlayer);
        }
        
        _activePlayer = _playerDic[id];
        // Each selection faces the player forward, undoing any drag rotation.
        _activePlayer.transform.forward = Vector3.forward;
        SetIsActiveEquip(_activePlayer, true);
    }

    public void Setbomb(ShowItemData itemData)
    {
        int id = 0;
        string prefabName = string.Empty;
        // No item, or an item in the Act state, shows the default bomb with its prefab name from
        // BombConfig; otherwise the item's bomb id and Mod are used.
        if (itemData == null || itemData.ObjState == ShopObjType.Act)
        {
            id = Const.NORMALBOMBID;
            prefabName = BombConfig.Get(id).Mode;
        }
        else
        {
            id = itemData.CurUseBombID;
            prefabName = itemData.Mod;
        }
        SetIsActiveBomb(_activeBombObj, false);
        if (!_bombDic.ContainsKey(id))
        {
            // A new bomb goes under the bomb anchor on the show layer, with its shake and
            // highlight effects switched off.
            GameObject bomb = GameResMgr.Instance.GetPropPrefabByName(prefabName, false);
            if (bomb != null)
            {
                bomb.name = prefabName;
                ObjectUtil.SetParent(bomb, _bombPosTrans);
                ObjectUtil.SetLayer(bomb.transform, Const.Layer_Show);
                ObjectUtil.SetEnable<BombShakeFx>(bomb, false);
                ObjectUtil.SetEnable<ShaderHighLightFx>(bomb, false);

                ResetShader(bomb, "Melvazo/distort_additive");

                bomb.transform.localScale = Vector3.one;
                _bombDic.Add(id, bomb);
            }
            else
            {
                // Returns with the previous bomb already hidden.
                Debuger.Log("未找到该模型，模型名为 =" + prefabName);
                return;
            }
        }
        
        _activeBombObj = _bombDic[id];

        // Rotation is reset on each selection.
        _activeBombObj.transform.localEulerAngles = Vector3.zero;

        SetIsActiveBomb(_activeBombObj, true);
    }

    private void ResetShader(GameObject obj, string shaderName)
    {
        if (obj == null)
        {
            return;
        }
        // Only renderers on objects carrying ShaderHighLightFx change; Shader.Find runs again for
        // each one.
        ShaderHighLightFx[] rendererArr = obj.GetComponentsInChildren<ShaderHighLightFx>(true);
        MeshRenderer currRenderer = null;
        if (rendererArr != null && rendererArr.Length > 0)
        {
            foreach (ShaderHighLightFx renderer in rendererArr)
            {
                currRenderer = renderer.gameObject.GetComponent<MeshRenderer>();
                if (currRenderer.material != null)
                {
                    currRenderer.material.shader = Shader.Find(shaderName);
                }
            }
        }
    }

    private void SetIsActiveEquip(Player player, bool isActive)
    {
        // Players still loading are left as they are.
        if (player == null || (player != null && !player.m_blIsLoadFinished))
        {
            return;
        }
        if (isActive)
        {
            player.ShowDisplayObject();
        }
        else
        {
            player.HideDisplayObject();
        }
    }

    public void SetIsActiveBomb(GameObject bomb, bool isActive)
    {
        if (bomb != null)
        {
            bomb.SetActive(isActive);
        }
    }

    public bool IsShow
    {
        set
        {
            if (_selfObj != null)
            {
                _selfObj.SetActive(value);
            }
        }
    }

    public void UpdatePlayerRotation()
    {
        if (_activePlayer == null || (_activePlayer != null && !_activePlayer.m_blIsLoadFinished))
        {
            return;
        }
        // A touch down starts a new drag: start and previous points are recorded and the turned
        // angle and slide are reset.
        if (InputUtil.IsTouchDown)
        {
            _vec3StartPos = Input.mousePosition;
            _vec3PreviousPos = _vec3StartPos;
            _curTotalAngle = 0.0f;
            _isSlide = false;
            _isTouchDown = true;
        }

        if (InputUtil.IsTouch)
        {
            // Each frame turns by the pointer movement in pixels, capped at 20 degrees.
            // Cross(offset, forward).y equals -dx, so a drag right turns about -_rotateDir and a
            // drag left about +_rotateDir; a purely vertical move gives 0, which Mathf.Sign treats
            // as positive.
            _vec3Offset = Input.mousePosition - _vec3PreviousPos;
            _vec3PreviousPos = Input.mousePosition;
            _vec3Dir = Vector3.Cross(_vec3Offset, Vector3.forward).normalized;
            float angle = Mathf.Min(_vec3Offset.magnitude, 20f);
            _activePlayer.transform.Rotate(_rotateDir * Mathf.Sign(_vec3Dir.y), angle, Space.Self);
            _curTotalAngle += angle;
        }

        if (InputUtil.IsTouchUp)
        {
            // A release without a matching touch down is ignored.
            if (_isTouchDown)
            {
                _vec3FinalOffset = Input.mousePosition - _vec3StartPos;
                _vec3Dir = Vector3.Cross(_vec3FinalOffset, Vector3.forward).normalized;
                _fAngle = _vec3FinalOffset.magnitude;
                // A release within 2 pixels of the start counts as a tap: the method returns
                // before clearing _isTouchDown and before any slide.
                if (_fAngle <= 2)
                {
                    return;
                }
                // The slide uses the straight-line distance not already turned: a 100-pixel drag
                // that turned 60 degrees leaves 40, and 10 or more starts a slide.
                _fAngle = _vec3FinalOffset.magnitude - _curTotalAngle;
                _isSlide = _fAngle >= 10f ? true : false;
            }
            _isTouchDown = false;
        }

        if (_isSlide)
        {
            // Turns _fAngle × deltaTime degrees per frame while _fAngle drops by 5 each frame:
            // from 40 it turns on eight frames (40 down to 5), then stops at 0.
            _activePlayer.transform.Rotate(_rotateDir * Mathf.Sign(_vec3Dir.y), _fAngle * Time.deltaTime, Space.Self);
            if (_fAngle > 0)
            {
                _fAngle -= 5f;
            }
            else
            {
                _fAngle = 0;
                _isSlide = false;
            }
        }
    }

    public void Dispose()
    {
        if (_selfObj != null)
        {
            // Destroying the root also destroys everything parented under its anchors.
            UnityEngine.Object.Destroy(_selfObj);
            _selfObj = null;
        }

        // A texture taken from the camera is only dropped, not destroyed.
        if (_renderTex != null && _ownsRenderTex)
        {
            _renderTex.Release();
            UnityEngine.Object.Destroy(_renderTex);
        }
        _renderTex = null;
        _ownsRenderTex = false;

        if (_playerDic != null)
        {
            // Each cached player is disposed before the dictionary is dropped.
            foreach (Player p in _playerDic.Values)
            {
                p.Dispose();
            }
            _playerDic.Clear();
            _playerDic = null;
        }
        _activeBombObj = null;
        _activePlayer = null;
        _showPlayerId = 0;
    }
}
