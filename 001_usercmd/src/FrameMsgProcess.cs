/*
 * Queues frame messages from sync packets and hands them in arrival order to
 * NetManager.DoFrameMsg, at most 20 per pass. AddFrameMsg appends and runs one pass at once, and
 * later Update calls drain the rest.
 */
using System.Collections.Generic;
using usercmd;
using UnityEngine;

public class FrameMsgProcess : Singleton<FrameMsgProcess>
{
    private List<FrameMsg> _frameMsgPools;

    public void AddFrameMsg(FrameMsgSync msg)
    {
        if (_frameMsgPools == null)
        {
            _frameMsgPools = new List<FrameMsg>();
        }

        if (msg.List == null || msg.List.Count == 0)
        {
            return;
        }
        _frameMsgPools.AddRange(msg.List);
        Update();
    }

    private void ProcessMsgInOneFrame()
    {
        // E.g. 45 queued: 20 are handled and removed, and 25 wait for the next Update; null
        // entries are skipped but still removed.
        var count = _frameMsgPools.Count > 20 ? 20 : _frameMsgPools.Count;
        for (int i = 0; i < count; i++)
        {
            FrameMsg frameMsg = _frameMsgPools[i];
            if (frameMsg != null)
            {
                NetManager.instance.DoFrameMsg((int)frameMsg.cmd, frameMsg.Data);
            }
        }
        _frameMsgPools.RemoveRange(0, count);
    }

    public void Update()
    {
        if (_frameMsgPools == null || _frameMsgPools.Count == 0)
        {
            return;
        }
        ProcessMsgInOneFrame();
    }
}
