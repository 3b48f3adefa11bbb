/*
 * Scene item unit. InitData resolves the item's cell to a position, pulls its model from
 * GameUnitResPool, and starts an alpha-pulsing coroutine for items with EffectType 3 owned by a
 * friend. Each pulsed material gets a callback that puts its original tint back when the object is
 * disabled.
 */
using System.Collections.Generic;
using System.Collections;
using ARPG.Common;
using UnityEngine;

public class Prop : UnitBase
{
    public PropDataModel m_propDataModel { get; private set; }

    public Prop(UnitType type) : base(type)
    {

    }

    public override void InitData<T>(T arg)
    {
        m_propDataModel = arg as PropDataModel;
        InitBase();
        LoadModel();

        if (m_propDataModel.m_propCfg.EffectType == 3 && Singleton<PlayerMgr>.Instance.CheckIsFriend(m_propDataModel.m_propData.ownid))
        {
            GameObject obj = ResModel;
            StartCoroutineMgr.AddCoroutine(obj, AutoAlpha(obj));
        }
    }

    private const string colorName = "_TintColor";
    /// <summary>
    /// Collects tinted materials from the object and its children, skipping near-black tints where
    /// every channel is below 10. Shared materials are cloned so the pulse does not alter the
    /// shared asset, and the "(Clone)" name Instantiate gives stops a second clone.
    /// </summary>
    List<Material> GetAlphaMats(GameObject obj)
    {
        var rdrs = obj.GetComponentsInChildren<Renderer>();//包含自己
        var mats = new List<Material>();
        for (int i = 0, iMax = rdrs.Length; i < iMax; i++)
        {
            var rdr = rdrs[i];
            var mat = rdr.sharedMaterial;
            if (mat.HasProperty(colorName))
            {
                var colorVal = (Color32)mat.GetColor(colorName);
                if ((colorVal.r < 10 && colorVal.g < 10 && colorVal.b < 10))
                {
                    continue;
                }
                if (!mat.name.Contains("Clone"))
                {
                    mat = GameObject.Instantiate(mat);
                    rdrs[i].sharedMaterial = mat;
                }
                mats.Add(mat);
            }
        }
        return mats;
    }
    static void SetReSetMat(GameObject obj, Material mt)
    {
        var oldCur = mt.GetColor(colorName);
        StartCoroutineMgr.AddOnDisable(obj, delegate()
        {
            mt.SetColor(colorName, oldCur);
        });
    }
    /// <summary>
    /// Loops until the coroutine is stopped, and the first pass uses alpha 128. With speed 10, af
    /// climbs from 96 to 196, turns, falls to -4 and turns again, so alpha = 32 + af swings between
    /// 28 and 228.
    /// </summary>
    IEnumerator AutoAlpha(GameObject obj, int speed = 10, float tick = 0.02f)
    {
        var mats = GetAlphaMats(obj);

        //计算还原设置的材质
        StartCoroutineMgr.SetOnDisable(obj, null);
        {
            for (int i = 0, iMax = mats.Count; i < iMax; i++)
            {
                SetReSetMat(obj, mats[i]);
            }
        }

        var af = 96;
        Color32 cc = new Color32(128, 128, 128, 128);
        var add = speed;
        while (true)
        {
            for (int i = 0, iMax = mats.Count; i < iMax; i++)
            {
                Material mt = mats[i];
                mt.SetColor(colorName, cc);
            }
            yield return new WaitForSeconds(tick);

            af += add;
            if (af > 192)
            {
                add = -speed;
            }
            if (af < 0)
            {
                add = speed;
            }
            cc.a = (byte)(32 + af);//得到透明度
        }
    }

    protected override void LoadModel()
    {
        m_resName = m_propDataModel.m_propCfg.Res;

        _resModel = Singleton<GameUnitResPool>.Instance.GetUnitRes(m_resName);
        base.LoadModel();
    }

    protected override void InitBase()
    {
        base.InitBase();
        // Server cell coordinates are resolved to an A* node, and the born position is that node's
        // cell converted to world space.
        m_astarNode = Singleton<SceneInterface>.Instance.GetAStarNode(m_propDataModel.m_propData.cellx, m_propDataModel.m_propData.cellz);
        m_bornPosition = Singleton<SceneInterface>.Instance.CellPosToVector3(m_astarNode.m_cellX, m_astarNode.m_cellZ);
        _uid = m_propDataModel.m_propData.id;
    }
}
