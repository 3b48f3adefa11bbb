/*
 * Shows a timed scrolling notice banner. The instance property builds the banner from its prefab
 * on first use. Open sets the countdown and loads the notice text, and Update scrolls the text
 * left in a loop and refreshes the countdown once a second. When the countdown reaches zero the
 * banner destroys itself and clears the static reference, so the next access builds a new one.
 */
using UnityEngine;

using System;
using ProtoBuf;

public class NoticMsgScrollMgr : MonoBehaviour
{

    static NoticMsgScrollMgr minstance;
    public UILabel Title;
    public UILabel TimeLable;
    public UILabel Text;

    public Transform TextTF;
    float rend;
    //用来计时，根据此时间多久来关闭
    DateTime OverTime;
    float lasttime;

    float width = 1000f;
    float start = 1085f; //当前文本框宽度+遮罩的X
    float end = 84f; //遮罩区域的X

    public static NoticMsgScrollMgr instance
    {
        get
        {
            if (minstance == null)
            {
                GameObject gameObj = Singleton<GameResMgr>.Instance.GetUIPrefabByName(GamePanelResName.ScrollMsg, false);
                GameObject obj = (GameObject)GameObject.Instantiate(gameObj);
                minstance = obj.GetComponent<NoticMsgScrollMgr>();
                // The component is added when the prefab lacks it.
                if (minstance == null)
                {
                    minstance = obj.AddComponent<NoticMsgScrollMgr>();
                }
                Singleton<UIManager>.Instance.AddChild(obj);
            }
            return minstance;
        }
    }


    void Awake()
    {
        Title = transform.Find("Root/Title").GetComponent<UILabel>();
        TimeLable = transform.Find("Root/Time").GetComponent<UILabel>();
        Text = transform.Find("Root/Time/ScrollView/Text").GetComponent<UILabel>();
        TextTF = Text.transform;
        Text.text = string.Empty;
    }

    public void Open(usercmd.RetSendNotice notice)
    {
        // LastTm is counted as seconds from now until the banner expires.
        OverTime = System.DateTime.Now.AddSeconds(notice.LastTm);
        TimeLable.text = QQMath.GetDefualtTime((int)notice.LastTm);

        Title.text = LanguageManager.GetLanguage("1680");
        if (Singleton<NoticeDataMgr>.Instance.NoticeUrl.Length > 0)
        {
            StartCoroutine(Singleton<NoticeDataMgr>.Instance.LoadingNotice(true, delegate()
           {
               Text.text = NoticeConfig.GetText(2);
               TextTF.localPosition = Vector3.right * start;
               // The text wraps once its right edge passes the mask edge: with Text.width 600 the
               // reset point is 84 - 600 = -516.
               rend = end - Text.width;
           }));
        }
    }
    public void Update()
    {

        if (Text.text.Length > 0)
        {
            // Moves 50 units per second.
            TextTF.localPosition -= Vector3.right * 50f * Time.deltaTime;
            if (TextTF.localPosition.x < rend)
            {
                TextTF.localPosition = Vector3.right * start;
            }
        }


        // Runs at most once per second.
        if (Time.time - lasttime > 1f)
        {
            lasttime = Time.time;
            int t = (int)(OverTime - DateTime.Now).TotalSeconds;
            TimeLable.text = QQMath.GetDefualtTime(t);
            if (t <= 0)
            {
                Destroy(gameObject);
                // Clearing the static reference lets the instance property build a fresh banner.
                minstance = null;
            }
        }
    }

}
