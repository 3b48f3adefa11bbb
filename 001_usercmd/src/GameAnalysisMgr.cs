// Game analytics: the events (UMengLevel codes) are written to the log; no analytics service is used.
using UnityEngine;

public class GameAnalysisMgr : Singleton<GameAnalysisMgr>
{
    private bool _setUp;

    public void SetUp()
    {
        _setUp = true;
    }

    public void AddAnalysis(string code)
    {
        if (_setUp)
        {
            Debug.Log("Analysis event " + code);
        }
    }
}
