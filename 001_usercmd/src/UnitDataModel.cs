/*
 * Data holders that pair server messages with config rows looked up through ConfigManager. The
 * NPC, prop and bomb models resolve their config at construction or in InitData. PlayerDataModel
 * also derives the effective career and bomb ids from the player's owned shop items. The explode
 * models store spread counts, cell positions and timing for later use.
 */
using UnityEngine;
using usercmd;

public class FixedNpcDataModel
{
    public NPCConfig m_npcCfg { get; private set; }
    public int m_cellX { get; private set; }
    public int m_cellZ { get; private set; }

    public FixedNpcDataModel()
    {

    }

    public void InitData(int cfgID, int cellX, int cellZ)
    {
        m_npcCfg = Singleton<ConfigManager>.Instance.GetNPC(cfgID);
        m_cellX = cellX;
        m_cellZ = cellZ;
    }

    /// <summary>
    /// True only when the config's Through field is 1, and it requires InitData to have found a
    /// config.
    /// </summary>
    public bool IsThrough
    {
        get { return m_npcCfg.Through == 1; }
    }
}

public class NpcDataModel : FixedNpcDataModel
{
    public MsgSceneObj m_msgObj { get; private set; }
    //是否需要警告提示
    public bool m_blNeedWarning { get; private set; }
    public NpcDataModel()
    {
    }

    public void InitData(MsgSceneObj value, bool needWarning = false)
    {
        m_msgObj = value;
        m_blNeedWarning = needWarning;
        // The template id and cell are forwarded to the base InitData, which looks up the NPC
        // config.
        InitData((int)value.templateid, value.cellx, value.cellz);
    }
}

public class BombDataModel
{
    /// <summary>
    /// Config resolution order: an explicit cfg wins, then the special id for the special template,
    /// then the owner's bomb id when the owner is known, then the normal default. A failed lookup
    /// is logged and leaves m_bombCfg null.
    /// </summary>
    public BombDataModel(MsgBomb value, BombConfig cfg = null)
    {
        m_msgBombData = value;
        if (cfg == null)
        {
            if (value.templateid == Const.SPECAIALBOMBID)
            {
                //如果是技能炸, 读102
                m_bombCfg = Singleton<ConfigManager>.Instance.GetBombConfig(Const.SPECAIALBOMBID);
            }
            else
            {
                Player p = Singleton<PlayerMgr>.Instance.GetPlayer(value.ownerid);
                if (p != null && p.m_playerModelData != null)
                {
                    m_bombCfg = Singleton<ConfigManager>.Instance.GetBombConfig(p.m_playerModelData.m_nBombID);
                }
                else
                {
                    m_bombCfg = Singleton<ConfigManager>.Instance.GetBombConfig(Const.NORMALBOMBID);  //未知的加载默认的泡泡表101
                }
            }
            if (m_bombCfg == null)
            {
                Debuger.LogWarning("[BombDataModel.BombDataModel() => 找不到BombID:" + value.templateid + "配置...]");
            }
        }
        else
        {
            m_bombCfg = cfg;
        }
    }

    public MsgBomb m_msgBombData { get; private set; }

    public BombConfig m_bombCfg { get; private set; }
}

public class PlayerDataModel
{
    public MsgPlayer m_playerData { get; private set; }

    public RoleConfig m_roleCfg { get; private set; }

    public int m_nBombID { get; private set; }

    public int m_nCarrerID { get; private set; }

    /// <summary>
    /// The career starts as the message's Carrer and may be replaced by CheckCarrerAndBomb. The
    /// role config is then looked up with the final id.
    /// </summary>
    public PlayerDataModel(MsgPlayer value)
    {
        m_nBombID = 0;
        m_nCarrerID = (int)value.Carrer;
        m_playerData = value;
        CheckCarrerAndBomb(m_playerData);
        m_roleCfg = Singleton<ConfigManager>.Instance.GetRoleConfig(m_nCarrerID);
    }
    /// <summary>
    /// Leaves m_nBombID and m_nCarrerID at 0. Player.InitData would then log an invalid career,
    /// while InitShowData reads Carrer from the message instead.
    /// </summary>
    public PlayerDataModel(MsgPlayer msgPlay, RoleConfig config)
    {
        m_roleCfg = config;
        m_playerData = msgPlay;
    }
    /// <summary>
    /// A type 1 item whose RoleID matches the base career replaces the career id with the item's
    /// own id. A type 2 item sets the bomb id, and later items override earlier ones. For example,
    /// Carrer 2 with a type 1 item (RoleID 2) then a type 2 item yields the first item's id as
    /// career and the second's as bomb. With no bomb item, DefaultBombID is used.
    /// </summary>
    private void CheckCarrerAndBomb(MsgPlayer msg)
    {
        if (msg != null && msg.Objects != null && msg.Objects.Count != 0)
        {
            int myCarrer = (int)msg.Carrer;
            ShopConfig _sC = null;
            foreach (uint obkId in msg.Objects)
            {
                _sC = ShopConfig.Get((int)obkId);
                if (_sC.Type == 1 && _sC.RoleID.Equals(myCarrer))//职业
                {
                    m_nCarrerID = _sC.Id;
                }
                else if (_sC.Type == 2)//炸弹
                {
                    m_nBombID = _sC.Id;
                }
            }
        }

        if (m_nBombID == 0)
        {
            m_nBombID = Singleton<ConfigManager>.Instance.DefaultBombID;
        }
    }

    /// <summary>
    /// Removes only the first buff with the same Id, and break ends the loop right after RemoveAt
    /// so the indices stay valid. No match leaves the list unchanged.
    /// </summary>
    public void RemoveBuff(MsgEndBuff buff)
    {
        int count = m_playerData.Buffs.Count;
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                if (m_playerData.Buffs[i].Id == buff.Id)
                {
                    m_playerData.Buffs.RemoveAt(i);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Appends without checking for an existing Id.
    /// </summary>
    public void AddBuff(MsgStartBuff msg)
    {
        m_playerData.Buffs.Add(msg);
    }
}

public class PropDataModel
{
    public MsgSceneItem m_propData { get; private set; }

    public PropConfig m_propCfg { get; private set; }

    public PropDataModel(MsgSceneItem value)
    {
        m_propData = value;
        m_propCfg = Singleton<ConfigManager>.Instance.GetPropConfig((int)m_propData.templateid);
    }
}

public class ExplodeDataModel
{
    public BombConfig m_bombCfg { get; private set; }
    public Vector3 m_vectPosition { get; private set; }
    public uint m_intLastCountTop { get; private set; }
    public uint m_intLastCountBottom { get; private set; }
    public uint m_intLastCountLeft { get; private set; }
    public uint m_intLastCountRight { get; private set; }
    public float m_flSplitTime { get; private set; }

    public uint m_uintDirection { get; private set; }

    public float m_triggerTime { get; private set; }

    public bool m_ignoreCurrent { get; set; }

    public ExplodeDataModel()
    {

    }

    /// <summary>
    /// Reusable: each call overwrites every field, stamps the trigger time with Time.time and
    /// clears m_ignoreCurrent.
    /// </summary>
    public void InitData(BombConfig cfg, Vector3 pos, uint lastNumTop, uint lastNumBottom, uint lastNumLeft, uint lastNumRight, uint direction, float splitTime = 0)
    {
        m_bombCfg = cfg;
        m_vectPosition = pos;
        m_intLastCountTop = lastNumTop;
        m_intLastCountBottom = lastNumBottom;
        m_intLastCountLeft = lastNumLeft;
        m_intLastCountRight = lastNumRight;
        m_uintDirection = direction;
        m_flSplitTime = splitTime;
        m_triggerTime = Time.time;
        m_ignoreCurrent = false;
    }
}

public class NpcExplodeDataModel
{
    public int m_cellX { get; private set; }
    public int m_cellZ { get; private set; }
    public float m_flAliveTime { get; private set; }
    public string m_resName { get; private set; }
    public NpcExplodeDataModel()
    {

    }

    public void InitData(int cellX, int cellZ, float aliveTime, string resName)
    {
        m_cellX = cellX;
        m_cellZ = cellZ;
        m_flAliveTime = aliveTime;
        m_resName = resName;
    }
}

public class NpcWarningDataModel
{
    public int m_index{ get; private set; }
    public MsgWillAddSceneObj m_dataModel { get; private set; }
    public NpcWarningDataModel(MsgWillAddSceneObj value)
    {
        m_dataModel = value;
        // The cell coordinates are converted to a flat index once, at construction.
        m_index = Singleton<SceneInterface>.Instance.GetIndex(value.cellx, value.cellz);
    }
}
