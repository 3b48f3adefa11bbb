/*
 * Parses one map's terrain element into grid bounds and a list of cells ordered by index. ParseXml
 * reads the bounds, builds a GridCellData per child element, then sorts the list; m_mapID is not
 * read from XML and is set by the caller.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

/// <summary>
/// 类说明：地图格子数据
/// </summary>
public class MapGridData
{
    public uint m_mapID;    //地图ID
    public int m_startX;    //起始x
    public int m_startZ;    //起始z
    public int m_cols;      //列
    public int m_rows;      //行
    public List<GridCellData> m_gridCellList;

    public MapGridData()
    {
        m_gridCellList = new List<GridCellData>();
    }

    public void ParseXml(XmlElement element)
    {
        m_startX = int.Parse(element.GetAttribute("startX"));
        m_startZ = int.Parse(element.GetAttribute("startZ"));
        m_cols = int.Parse(element.GetAttribute("cols"));
        m_rows = int.Parse(element.GetAttribute("rows"));

        XmlNodeList ndList = element.ChildNodes;
        GridCellData data;
        XmlElement xmlEle;
        // Comments are skipped; every other child is treated as an element carrying x, z, celltype
        // and index.
        foreach (XmlNode node in ndList)
        {
            if (node is XmlComment)
                continue;
            xmlEle = node as XmlElement;
            data = new GridCellData();
            data.m_cellX = int.Parse(xmlEle.GetAttribute("x"));
            data.m_cellZ = int.Parse(xmlEle.GetAttribute("z"));
            data.m_cellType = CreateCellTypeByID(int.Parse(xmlEle.GetAttribute("celltype")));
            // TryParse leaves m_nFlow at 0 when flow is missing or not a number.
            int.TryParse(xmlEle.GetAttribute("flow"), out data.m_nFlow);
            string sFlow = xmlEle.GetAttribute("flowDir");
            if (!string.IsNullOrEmpty(sFlow))
            {
                data.m_vec3FlowDir = StrUtil.StrToVec3(xmlEle.GetAttribute("flowDir"));
            }
            // cellObj is optional; without it m_cellObj keeps its default of 0.
            string sCellObj = xmlEle.GetAttribute("cellObj");
            if (!string.IsNullOrEmpty(sCellObj))
            {
                data.m_cellObj = int.Parse(sCellObj);
            }
            data.m_cellIndex = int.Parse(xmlEle.GetAttribute("index"));
            // Cells are appended, so calling ParseXml twice on one instance keeps the first call's
            // cells too.
            m_gridCellList.Add(data);
        }
        //根据索引排序，服务器是根据索引进行数据分配的
        m_gridCellList.Sort(SortCellIndex);
    }

    /// <summary>
    /// Ascending by index: cells read as 5, 2, 9 end up 2, 5, 9.
    /// </summary>
    private int SortCellIndex(GridCellData a, GridCellData b)
    {
        return a.m_cellIndex.CompareTo(b.m_cellIndex);
    }

    /// <summary>
    /// Maps 0 to Normal, 1 to UnDestroy, and any other value, e.g. 2 or 7, to CanDestroy.
    /// </summary>
    private GridCellData.GridCellType CreateCellTypeByID(int type)
    {
        if (type == 0)
        {
            return GridCellData.GridCellType.Normal;
        }
        else if (type == 1)
        {
            return GridCellData.GridCellType.UnDestroy;
        }
        return GridCellData.GridCellType.CanDestroy;
    }
}
