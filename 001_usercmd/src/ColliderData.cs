/*
 * Loads a map's collision meshes from the XML resource named after the map with a _collider suffix
 * and keys each mesh by the scene index of its point. It then derives a one-unit square for each
 * mesh in the x-z plane. Both dictionaries are exposed through getter properties and emptied by
 * Clear.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using System.Linq;

public class ColliderData : Singleton<ColliderData>
{
    private Dictionary<int, PhyColliderMesh> _dicMeshs;
    public Dictionary<int, PhyColliderMesh> DicMsg
    {
        get
        {
            return _dicMeshs;
        }
    }

    private Dictionary<int, Rectangle> _dicRectangles;
    public Dictionary<int, Rectangle> DicRect
    {
        get
        {
            return _dicRectangles;
        }
    }

    public ColliderData()
    {
        _dicMeshs = new Dictionary<int, PhyColliderMesh>();
        _dicRectangles = new Dictionary<int, Rectangle>();
    }

    // 加载地图中碰撞数据
    public void LoadXml(string file)
    {
        XmlDocument doc = Singleton<GameResMgr>.Instance.GetXmlByName(file + "_collider", false);
        if (doc == null)
        {
            Debuger.LogWarning("[ColliderData.LoadXml() => 加载地图碰撞数据出错!!!]");
            return;
        }
        XmlNode root = doc.SelectSingleNode("Collider");
        PhyColliderMesh phyMesh = null;
        int index = 0;

        if (root != null)
        {
            XmlNodeList meshList = root.ChildNodes;
            if (meshList != null && meshList.Count > 0)
            {
                foreach (XmlElement node in meshList.OfType<XmlElement>())
                {
                    // Every child node of Collider is cast to XmlElement and read as one mesh.
                    phyMesh = DeSerializerElement(node);
                    index = Singleton<SceneInterface>.Instance.GetIndex(phyMesh._vecPoint);
                    // Add throws if two meshes map to the same index.
                    _dicMeshs.Add(index, phyMesh);
                }
            }
        }
        // Runs even when the Collider node is missing, rebuilding squares for whatever meshes are
        // already held.
        CreateRectangle();
    }

    // 反序列化数据
    private PhyColliderMesh DeSerializerElement(XmlElement el)
    {
        Vector3 vec = Vector3.zero;
        ColliderPlane temp = null;
        PhyColliderMesh phyMesh = new PhyColliderMesh();
        phyMesh._strName = el.GetAttribute("Name");
        // TryParse leaves _dType at 0 when Type is missing or not an integer.
        int.TryParse(el.GetAttribute("Type"), out phyMesh._dType);
        phyMesh._vecPoint = StrUtil.StrToVec3(el.GetAttribute("Point"));
        phyMesh._vecAngle = StrUtil.StrToVec3(el.GetAttribute("Angle"));
        phyMesh._listTotalPlanes = new List<ColliderPlane>();
        // Each child element becomes one plane built from its Normal, P0 and P1 attributes.
        foreach (XmlElement child in el.ChildNodes.OfType<XmlElement>())
        {
            temp = new ColliderPlane();
            temp._vecNormal = StrUtil.StrToVec3(child.GetAttribute("Normal"));
            temp._vec_0 = StrUtil.StrToVec3(child.GetAttribute("P0"));
            temp._vec_1 = StrUtil.StrToVec3(child.GetAttribute("P1"));
            phyMesh._listTotalPlanes.Add(temp);
        }
        return phyMesh;
    }

    // 给定索引值，删除指定的碰撞块数据
    public void Delete(int index)
    {
        // Only the mesh is removed; its square in _dicRectangles stays.
        if (_dicMeshs.ContainsKey(index))
        {
            _dicMeshs.Remove(index);
        }
    }

    // 清除所有碰撞块数据
    public void Clear()
    {
        _dicMeshs.Clear();
        _dicRectangles.Clear();
    }

    /// <summary>
    /// Each square is 1 by 1 and centred on the mesh point's x and z, so a point at (3, 0, 7) gives
    /// x 2.5 and y 6.5. Existing keys are overwritten, so repeated calls do not throw.
    /// </summary>
    private void CreateRectangle()
    {
        foreach (KeyValuePair<int, PhyColliderMesh> item in _dicMeshs)
        {
            Rectangle rc = new Rectangle();
            rc.m_vec3Center = item.Value._vecPoint;
            rc.m_rect = new Rect();
            rc.m_rect.x = item.Value._vecPoint.x - 0.5f;
            rc.m_rect.y = item.Value._vecPoint.z - 0.5f;
            rc.m_rect.width = 1.0f;
            rc.m_rect.height = 1.0f;
            _dicRectangles[item.Key] = rc;
        }
    }
}
