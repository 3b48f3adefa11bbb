/*
 * Keeps one arrow sprite per teammate at the screen border, pointing toward that teammate, shown
 * only while the teammate is off screen and alive. Update creates arrows lazily from the child
 * named arrow and eases existing ones toward their target position and rotation. It also swaps the
 * sprite when a teammate asks for help and deletes arrows of players no longer in the team list.
 * Nothing runs until the hero is loaded and in a team.
 */
using System.Collections.Generic;
using UnityEngine;

public class TeamArrowView : MonoBehaviour
{
    Dictionary<ulong, Transform> _dictTeamMem;
    GameObject _arrowObjPrefab;
    private bool _blIsArrowShow = true;

    void Awake()
    {
        _dictTeamMem = new Dictionary<ulong, Transform>();
        _arrowObjPrefab = transform.Find("arrow").gameObject;
    }

    //判断value是否在min和max之间   
    public static bool InRange(float value, float min, float max)
    {
        if (value > min && value < max)
        {
            return true;
        }
        return false;
    }            


    Vector3 view;
    /// <summary>
    /// Clamps the viewport point to 0.025–0.975 and reports visibility by whether clamping
    /// happened. A teammate at viewport x 0.5 stays strictly inside, so isshow is false. One at x
    /// 1.4 is clamped to 0.975, which fails the strict InRange test, so isshow is true. The clamped
    /// point is then mapped to a world point through the UI camera.
    /// </summary>
    private Vector3 GetUIPos(Vector3 pos, ref bool isshow)
    {

        view = Camera.main.WorldToViewportPoint(pos);
        view.x = Mathf.Clamp(view.x, 0.025f, 0.975f);
        view.y = Mathf.Clamp(view.y, 0.025f, 0.975f);
        view.z = 0;

        // InRange判断view.x和view.y的值是否大于0.025且小于0.975
        if (InRange(view.x, 0.025f, 0.975f) && InRange(view.y, 0.025f, 0.975f))
        {
            isshow = false;
        }
        else
        {
            isshow = true;
        }

        Camera cam = UICamera.currentCamera;

        if (cam == null)
        {
            // Fallback for when NGUI has no current camera; it depends on this exact hierarchy
            // path.
            cam = GameObject.Find("UI Root/Camera").GetComponent<Camera>();
        }

        return cam.ViewportToWorldPoint(view);


    }
    void Update()
    {
        if (PlayerMgr.HeroTeamID == 0 || PlayerMgr.Instance.m_hero == null || !PlayerMgr.Instance.m_hero.m_blIsLoadFinished)
        {
            return;
        }

        var list = PlayerMgr.Instance.m_teamMemID;
        foreach (ulong id in list)
        {
            _blIsArrowShow = true;

            var player = PlayerMgr.Instance.GetPlayer(id);
            if (!_dictTeamMem.ContainsKey(id))
            {
                var go = Instantiate(_arrowObjPrefab) as GameObject;
                go.transform.parent = transform;
                go.transform.localScale = Vector3.one;
                _dictTeamMem.Add(id, go.transform);
                _dictTeamMem[id].position = GetUIPos(player.position, ref _blIsArrowShow);
                // The rotation aims the arrow's right axis along its local offset from this view's
                // origin.
                _dictTeamMem[id].rotation = Quaternion.FromToRotation(Vector3.right, _dictTeamMem[id].localPosition);
            }
            else
            {
                // Existing arrows lerp by deltaTime*12 each frame, about 0.2 at 60 fps, so they
                // trail the target instead of jumping.
                _dictTeamMem[id].position = Vector3.Lerp(_dictTeamMem[id].position, GetUIPos(player.position, ref _blIsArrowShow), Time.deltaTime * 12.0f);
                _dictTeamMem[id].rotation = Quaternion.Lerp(_dictTeamMem[id].rotation, Quaternion.FromToRotation(Vector3.right, _dictTeamMem[id].localPosition), Time.deltaTime * 12.0f);
               
            }
            
            //得到箭头指向需要帮助的队友
            var sprite = _dictTeamMem[id].GetComponent<UISprite>();
            sprite.spriteName = player.m_blShowHelp ?  "arrowy" : "arrow";

            //设置死亡时不显示箭头
            if (player.BHTreeData != null && player.BHTreeData.m_blIsDead)
            {
                _blIsArrowShow = false;
            }

            //隐藏/显示不显示在屏幕上的队友
            if (!_blIsArrowShow)
            {
                if (_dictTeamMem[id].gameObject.activeInHierarchy) { _dictTeamMem[id].gameObject.SetActive(false);}
                continue;
            }
            else
            {
                if (!_dictTeamMem[id].gameObject.activeInHierarchy) { _dictTeamMem[id].gameObject.SetActive(true); }
            }
        }

        // At most one stale arrow is removed per frame. The loop breaks because removing from a
        // Dictionary while enumerating its keys would throw.
        if (_dictTeamMem.Count != list.Count)
        {
            foreach (ulong id in _dictTeamMem.Keys)
            {
                if (!list.Contains(id))
                {
                    Destroy(_dictTeamMem[id].gameObject);
                    _dictTeamMem.Remove(id);
                    break;
                }
            }
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }
}
