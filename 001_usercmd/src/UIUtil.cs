/*
 * NGUI helpers that replay a tween from its start, swap a button's sprites for an on/off state,
 * set a position tween's endpoints, and map a scene grid cell to a point under the NGUI camera.
 * Each one silently does nothing when the object or the component it needs is missing.
 */
using UnityEngine;

public class UIUtil
{
    public static void ResetPlayTween(GameObject obj,EventDelegate finishAct = null)
    {
        if (obj != null)
        {
            UIPlayTween playTween = obj.GetComponent<UIPlayTween>();
            if (playTween != null)
            {
                if (finishAct != null)
                {
                    // The callback is added to onFinished, so it stays registered for later plays
                    // too.
                    EventDelegate.Add(playTween.onFinished, finishAct);
                }
                // resetOnPlay makes the tween restart from its beginning rather than continue from
                // where it stopped.
                playTween.resetOnPlay = true;
                playTween.Play(true);
            }
        }
    }

    public static void SetButtonActive(GameObject buttonObj,bool isActive,string normal,string select)
    {
        if (buttonObj != null)
        {
            UISprite sprite = buttonObj.GetComponent<UISprite>();
            UIButton btn = buttonObj.GetComponent<UIButton>();
            if (sprite != null)
            {
                sprite.spriteName = isActive == true ? select : normal;
            }
            if (btn != null)
            {
                // Pressed always shows the selected sprite, whatever the state.
                btn.normalSprite = isActive == true ? select : normal;
                btn.pressedSprite = select;
            }
        }
    }

    public static void SetTweenPosition(GameObject obj,Vector3 srcPos ,Vector3 decPos,bool isWorldSpace = true)
    {
        if (obj != null)
        {
            TweenPosition tweenPos = obj.GetComponent<TweenPosition>();
            if (tweenPos != null)
            {
                tweenPos.worldSpace = isWorldSpace;
                tweenPos.from = srcPos;
                // Only sets the endpoints; the tween is not played here.
                tweenPos.to = decPos;
            }
        }
    }

    /// <summary>  
    /// 把场景格子坐标转换成NGUI摄像机下的世界坐标  
    /// </summary>  
    public static Vector3 Scene2NGUI(Vector3 pos)
    {
        // x and z are truncated to ints and used as cell coordinates; y is ignored.
        pos = Singleton<SceneInterface>.Instance.CellPosToVector3((int)pos.x, (int)pos.z);
        Vector3 temppos = Camera.main.WorldToScreenPoint(pos);
        // Depth is zeroed after the scene projection, so the scene camera's distance does not
        // carry over into the UI camera's conversion.
        temppos.z = 0;
        return UICamera.currentCamera.ScreenToWorldPoint(temppos);
    }
}
