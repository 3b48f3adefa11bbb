/*
 * Provides an on-screen debug overlay. Awake switches Debuger logging off. Start, guarded by
 * EnabelTool and inited, switches it back on, registers HandleLog for Unity log messages and adds
 * the last message stored in PlayerPrefs. HandleLog merges identical messages into one counted
 * entry and stores the newest under "LastDebug". OnGUI draws an FPS/delta-time button that toggles
 * the log panel, plus buttons that reset LocalDataManager counters and ReportTool data.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 执行log打印的工具类
/// </summary>
public class GameLogTool : MonoBehaviour {

    /// <summary>
    /// 启动日志 杜绝编译警告
    /// </summary>
    public bool EnabelTool = true;
    /// <summary>
    /// 日志字典
    /// </summary>
    Dictionary<string, LogInfo> LogDic;
    /// <summary>
    /// 滚动更新的位置
    /// </summary>
    Vector2 scrollPosition;
    private string _strAllShow = string.Empty;
    /// <summary>
    /// 是不是启动了
    /// </summary>
    bool inited;
    /// <summary>
    /// 是否显示日志
    /// </summary>
    bool show;
    private void Awake()
    {

        // Logging stays off unless Start later finds EnabelTool set.
        Debuger.EnableLog = false;
    }
    /// <summary>
    /// 开始执行
    /// </summary>
    void Start()
    {
        if (EnabelTool&&inited == false)
        {
            Debuger.EnableLog = true;
            //初始化日志存储容器
            LogDic = new Dictionary<string, LogInfo>();
            Application.RegisterLogCallback(new Application.LogCallback(HandleLog));
            inited = true;
            //获取上一次报错数据
            string lastLog = PlayerPrefs.GetString("LastDebug", string.Empty);
            // The previous session's last message is shown as a warning entry with count 1.
            LogDic.Add(lastLog, new LogInfo(lastLog, LogType.Warning));
        }
    }
    /// <summary>
    /// 绘制界面
    /// </summary>
    void OnGUI()
    {
        // inited makes repeat calls do nothing, so setup happens on the first frame EnabelTool is
        // true.
        Start();
        if (show)
        {
            ProcessLog();
        }

        // Example: a deltaTime of 0.0166 shows as "0.02".
        string deltaTimeStr = string.Format("{0:F2}",Time.deltaTime);
        _strAllShow = MainEntry.FPSStr + "/" + deltaTimeStr;
        if (GUI.Button(new Rect( 0f,150f, Screen.width * 0.1f, Screen.height * 0.1f), _strAllShow))
        {
            show = !show;
        }

        if (GUI.Button(new Rect(0f, 250f, Screen.width * 0.1f, Screen.height * 0.1f), "重置本地次数"))
        {
            LocalDataManager.UserTeamNum = 0;
        }

        if (GUI.Button(new Rect(0f, 300f, Screen.width * 0.1f, Screen.height * 0.1f), "重置新手"))
        {
            LocalDataManager.GuideSteps = 0;
        }
				
				if (GUI.Button(new Rect(0f, 350f, Screen.width * 0.1f, Screen.height * 0.1f), "重置统计数据"))
				{
					ReportTool.RemoveFirstSendGameData();
				}
        	
    }
    /// <summary>
    /// 处理日志方法
    /// </summary>
    /// <param name="logString"></param>
    /// <param name="stackTrace"></param>
    /// <param name="type"></param>
    void HandleLog(string logString, string stackTrace, LogType type)
    {
        //当数据超过200条时，直接清理
        if (LogDic.Count > 200)
        {
            // The limit counts distinct keys, not calls. After a clear, every count restarts, and
            // the current message is then added fresh.
            LogDic.Clear();
        }
        string key = "{0}:{1}";
        //判断写入的数据类型
        switch (type)
        {
                //特殊消息类型，报错
            case LogType.Error:
                // Only Error appends the stack trace, so Exception messages with the same text
                // share one entry. Keys look like "Log:hello".
                key = string.Format(key, type, logString + '\n' + stackTrace);
                break;
                //其他类型
            default:
                key = string.Format(key, type, logString);
                break;
        }
        //记录上一次报错信息
        PlayerPrefs.SetString("LastDebug","Last"+ key);
        //判断日志字典中是否存在相应的日志
        if (LogDic.ContainsKey(key))
        {
            //计数写入
            LogDic[key].Count++;
        }
        else
        {
            //计数初始化
            LogDic.Add(key, new LogInfo(key, type));
        }
        //检查日志
        CheckLog();
    }
    /// <summary>
    /// 处理日志的界面方法
    /// </summary>
    void ProcessLog()
    {
        //绘制滚动区
        GUILayout.BeginArea(new Rect(0, 0, Screen.width*0.5f, Screen.height));
        scrollPosition = GUILayout.BeginScrollView(scrollPosition,  GUILayout.Width(Screen.width * 0.5f), GUILayout.Height(Screen.height));
        //遍历字典
        foreach (var item in LogDic)
        {
            switch (item.Value.type)
            {
                    //正常颜色
                case LogType.Log:
                    // GUI.contentColor is not restored after the loop, so the last entry's colour
                    // also applies to the clear button.
                    GUI.contentColor = Color.white;
                    break;
                    //警告颜色
                case LogType.Warning:
                    GUI.contentColor = Color.yellow;
                    break;
                    //报错颜色
                case LogType.Error:
                case LogType.Exception:
                    GUI.contentColor = Color.red;
                    // Text was set from the key when the entry was created, so this label shows
                    // the key string twice.
                    GUILayout.Label(item.Key+"---Text---" + item.Value.Text);
                    break;
                default:
                    GUI.contentColor = Color.white;
                    break;
            }

            GUILayout.Label(item.Key + "--- Count=" + item.Value.Count);
        }
        //绘制清楚按钮
        if (GUILayout.Button("清除"))
        {
            //清除日志记录
            CleanLog();
        }
        
        // End calls must pair with the Begin calls above in reverse order, or IMGUI layout fails.
        GUILayout.EndScrollView();
        GUILayout.EndArea();
    }
    /// <summary>
    /// 检查日志
    /// </summary>
    void CheckLog()
    {
        
    }
    /// <summary>
    /// 清理日志
    /// </summary>
    void CleanLog()
    {
        LogDic.Clear();
    }

    public class LogInfo
    {
        public LogInfo()
        {
            
        }
        public LogInfo(string text, LogType typ)
        {
            Text = text;
            type = typ;
        }
        public LogType type = LogType.Log;
        public string Text = string.Empty;
        /// <summary>
        /// Starts at 1 because an entry is only created on a message's first occurrence.
        /// </summary>
        public int Count = 1;
    }
}
