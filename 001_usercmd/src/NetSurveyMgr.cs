/*
 * Counts messages and bytes per message id, in separate tables for HTTP, TCP and UDP, but only
 * while IsOpen is true. Callers report each message through OnReciveMsg. Update adds up frame
 * time, and once m_fStepTime seconds have passed it logs the TCP table and clears all three
 * tables, so each log covers about one window. OnPushSurveySrv joins all three tables into one
 * string and posts it as a form.
 */
using UnityEngine;
using System.Collections.Generic;

public enum NetSurveyItemType
{
     Http,
     Tcp,
     Udp,
}
public class NetSurveyItem
{
	public NetSurveyItemType m_itemType;
	public int m_msgIndex;
	public int m_nCount;
	public int m_nLen;
	/// <summary>
	/// The format is id_count_bytes; for example, id 12 seen 3 times for 96 bytes in total gives
	/// "12_3_96".
	/// </summary>
	public string OnGetDataStream()
	{
		string strText = string.Empty;
        strText = m_msgIndex.ToString() + "_" + m_nCount.ToString() + "_" + m_nLen.ToString();
		return strText;
	}
}
public class NetSurveyMgr 
{
	public  bool IsOpen;

    private Dictionary<int, NetSurveyItem> m_itemhttpMap = new Dictionary<int, NetSurveyItem>();
    private Dictionary<int, NetSurveyItem> m_itemTcpMap = new Dictionary<int, NetSurveyItem>();
    private Dictionary<int, NetSurveyItem> m_itemUdpMap = new Dictionary<int, NetSurveyItem>();
	/// <summary>
	/// The constructor overwrites this 5.0 initializer with 1.0 second.
	/// </summary>
	public float m_fStepTime = 5.0f;
	private float _startTime = 0;
	public NetSurveyMgr()
    {
		IsOpen = false;
		m_fStepTime = 1.0f;
    }


    private static NetSurveyMgr m_instance = null;
	public static NetSurveyMgr Instance
	{
		get
		{
			if (m_instance==null)
			{
				m_instance = new NetSurveyMgr();	
			}
			return m_instance;
		}
	}

	public Dictionary<int,NetSurveyItem> OnGetItemMap(NetSurveyItemType type )
     {
        if (type == NetSurveyItemType.Http)
        {
			return m_itemhttpMap;
        }
		if (type == NetSurveyItemType.Tcp)
		{
			return m_itemTcpMap;
		}
		if (type == NetSurveyItemType.Udp)
		{
			return m_itemUdpMap;
		}
		return null;
     }

	/// <summary>
	/// Returns null while closed; otherwise entries are joined by commas with none trailing, for
	/// example "12_3_96,40_1_8", in the order the dictionary enumerates them.
	/// </summary>
	private string OnGetSurveyStreamByType(NetSurveyItemType type)
	{
        if (!IsOpen)
        {
			return null;
        }
		string strText = string.Empty;
		Dictionary<int, NetSurveyItem> mapItems = OnGetItemMap(type);
		if (null!=mapItems)
		{
			int index = 0;
			foreach (NetSurveyItem var in mapItems.Values)
			{
				strText += var.OnGetDataStream();

				if (index < mapItems.Count - 1)
				{
					index++;
					strText += ",";
				}
			}
		}
		return strText;
	}

	/// <summary>
	/// The first report for an id creates an item with a count of 1 and the given length; later
	/// reports add to the count and the total length.
	/// </summary>
	public void OnReciveMsg(NetSurveyItemType type, int index, int len)
	{
        if (!IsOpen)
        {
			return;
        }
		NetSurveyItem item = null;


		Dictionary<int,NetSurveyItem> mapItems = OnGetItemMap(type);
        if (null!=mapItems)
        {
			if (mapItems.ContainsKey(index))
			{
				item = mapItems[index];
				item.m_msgIndex = index;
				item.m_nLen += len;
				item.m_nCount++;
			}
			else
			{
				item = new NetSurveyItem();
				item.m_msgIndex = index;
				item.m_itemType = type;
				item.m_nLen += len;
				item.m_nCount++;
				mapItems.Add(index, item);
			}
        }
	}

	public void OnPushSurveySrv()
	{
		string strHttp = OnGetSurveyStreamByType(NetSurveyItemType.Http);
		string strTcp = OnGetSurveyStreamByType(NetSurveyItemType.Tcp);
		string strUdp = OnGetSurveyStreamByType(NetSurveyItemType.Udp);
		// The sections are ordered Http;Tcp;Udp, and an empty table leaves its section empty.
		// While closed, each part is null and concatenates as empty, so the result is ";;".
		string  strData = strHttp + ";" + strTcp + ";" + strUdp;

		UnityEngine.Debug.LogWarning("[Survey Src :]" + strData);

		//real function send data;
        WWWForm wForm = new WWWForm();
        wForm.AddField("type","net");
        // The data field carries the joined string after SecretInfo.ToBase64.
        wForm.AddField("data", SecretInfo.ToBase64(strData));
        
        string url = string.Format("http://203.0.113.10/netstate");
        WWW w = new WWW(url, wForm.data);

	}

	/// <summary>
	/// Logs whether or not IsOpen is set, and sums counts and byte lengths across all ids in the
	/// table.
	/// </summary>
	public void OnLogSurveyClient(NetSurveyItemType type)
	{

		Dictionary<int, NetSurveyItem> mapItem = OnGetItemMap(type);

		UnityEngine.Debug.Log("[OnSurveyClient Begin---------------]");
		int nTotalCount = 0;
		int nTotalNum = 0;
		foreach (var v in mapItem.Values)
		{
			nTotalCount += v.m_nCount;
			nTotalNum += v.m_nLen;
			UnityEngine.Debug.Log(v.OnGetDataStream());
		}
		UnityEngine.Debug.Log("[Total:] Count == " + nTotalCount + " Len == " + nTotalNum);
		UnityEngine.Debug.Log("[OnSurveyClient] End----------------]");
	}

	public void OnLogMsgProcessPool()
	{
	}

	public void OnClear()
	{
		m_itemhttpMap.Clear();
		m_itemTcpMap.Clear();
		m_itemUdpMap.Clear();

		// Also restarts the logging window used by Update.
		_startTime = 0;
	}

	public void Update()
	{
        if (!IsOpen)
        {
			return;
        }
		// For example, with a 1 second step at 60 frames per second, about 60 frames of about
		// 0.0167 seconds each reach the threshold. The frame that logs adds no time.
		if (_startTime >= m_fStepTime)
		{
			OnLogSurveyClient(NetSurveyItemType.Tcp);
			OnClear();
		}
		else
		{
			_startTime += Time.deltaTime;
		}
	}
}
