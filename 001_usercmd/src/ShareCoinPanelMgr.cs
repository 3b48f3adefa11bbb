/*
 * Share-coin panel logic: after base setup it wires the buttons, asks the share tool to check the
 * share URL, then fills the URL label, QR image and today/total counters. The QR image comes from
 * the share tool and is then overlaid with a 64×64 picture chosen by
 * LocalDataManager.QRSharePicNum, which the left and right buttons step through in hundreds. Two
 * dispatcher events are subscribed only between ShowUI and CloseUI: a money refresh closes the
 * find popup and updates the counters, and a state refresh reruns Refresh. The find popup
 * validates account and phone input before passing them to the shop data model.
 */
using System.IO;
using UnityEngine;

public class ShareCoinPanelMgr : Pop_ShareCoinPanel
{
    private string Path_save;
    private string destination;
    /// <summary>
    /// Upper end of the picture number cycle; numbers step by 100 from 101, giving 101, 201, ...
    /// 601.
    /// </summary>
    private int MaxQRPicNum = 601;

    public override void Init()
    {
        base.Init();
        UIEventListener.Get(Button_Save).onClick = onClickSave;
        UIEventListener.Get(Button_Copy).onClick = onClickCopy;
        UIEventListener.Get(Button_Left).onClick = onClickLast;
        UIEventListener.Get(Button_Right).onClick = onClickNext;
        UIEventListener.Get(Button_FindBBtUrlTip).onClick = onClickFindPanel;
        UIEventListener.Get(Button_FindBack).onClick = onClickFindClose;
        UIEventListener.Get(Button_Find).onClick = onClickFind;
        UIEventListener.Get(Button_Close).onClick = onClickClose;
        ShareTool.Instance.CheckShareUrl();
        Refresh();
    }

    /// <summary>
    /// Write-only toggle for the find popup; both inputs are cleared on open and on close so old
    /// text does not carry over, and the popup's tweens replay only when opening.
    /// </summary>
    private bool IsActiveFind
    {
        set
        {
            Input_UserName.value = string.Empty;
            Input_PhoneNum.value = string.Empty;
            GameObj_Findpanel.SetActive(value);
            if (value)
            {
                UIUtil.ResetPlayTween(GameObj_Findpanel);
            }
        }
    }

    private void onClickFindPanel(GameObject go)
    {
        IsActiveFind = true;
    }

    private void onClickFindClose(GameObject go)
    {
        IsActiveFind = false;
    }

    private void onClickFind(GameObject go)
    {
        // Account must be 1 to 14 characters and the phone exactly 11; the checks run in that
        // order and the first failure shows a message and returns before any request.
        int tempLength = Input_UserName.value.Length;
        if (tempLength == 0)
        {
            Singleton<PopMessageItemMgr>.Instance.ShowMsg("请输入账号！");
            return;
        }
        if (tempLength > 14)
        {
            Singleton<PopMessageItemMgr>.Instance.ShowMsg("账号名太长！");
            return;
        }

        if (Input_PhoneNum.value.Length != 11)
        {
            Singleton<PopMessageItemMgr>.Instance.ShowMsg("请输入正确手机号！");
            return;
        }
        Singleton<ShopDataModel>.Instance.FindEMoney(Input_UserName.value, Input_PhoneNum.value);
    }

    private void onClickNext(GameObject go)
    {
        // Wraps forward: at 601 or above it restarts at 101, otherwise it adds 100, so 501 becomes
        // 601 and 601 becomes 101.
        if (LocalDataManager.QRSharePicNum >= MaxQRPicNum)
        {
            LocalDataManager.QRSharePicNum = 101;
        }
        else
        {
            LocalDataManager.QRSharePicNum += 100;
        }
        GetQRPic();
    }

    private void onClickLast(GameObject go)
    {
        // Wraps backward: 101 or below jumps to 601, otherwise it subtracts 100, so 201 becomes
        // 101.
        if (LocalDataManager.QRSharePicNum <= 101)
        {
            LocalDataManager.QRSharePicNum = MaxQRPicNum;
        }
        else
        {
            LocalDataManager.QRSharePicNum -= 100;
        }
        GetQRPic();
    }

    public override void ShowUI(string uiName, object arg = null)
    {
        base.ShowUI(uiName, arg);
        // Listeners are added here and removed in CloseUI, so the event handlers only touch the
        // labels while the panel is shown.
        AddEventListener();
    }

    private void onClickClose(GameObject go)
    {
        CloseUI();
    }

    public override void CloseUI()
    {
        base.CloseUI();
        RemoveEventListener();
    }

    private void RemoveEventListener()
    {
        EventDispatcher.Instance.RemoveEventListener(ShowEvent.REFRUSH_MONEY, onRefrushMoney);
        EventDispatcher.Instance.RemoveEventListener(ShowEvent.REFRUSH_MONEY_STATE, onRefrushState);
    }

    private void AddEventListener()
    {
        EventDispatcher.Instance.AddEventListener(ShowEvent.REFRUSH_MONEY, onRefrushMoney);
        EventDispatcher.Instance.AddEventListener(ShowEvent.REFRUSH_MONEY_STATE, onRefrushState);
    }

    private void onRefrushState(BaseEvent obj)
    {
        Refresh();
    }

    private void onRefrushMoney(BaseEvent obj)
    {
        IsActiveFind = false;
        Label_TodayCount.text = Singleton<ShopDataModel>.Instance.TodayCount.ToString();
        Label_TotalCount.text = Singleton<ShopDataModel>.Instance.TotalCount.ToString();
    }

    private void onClickCopy(GameObject go)
    {
        string tempstr = Label_URL.text;
        NetworkUpdater.instance.PasteBoard(tempstr);
    }

    private void onClickSave(GameObject go)
    {
        // Writes the current share texture as PNG under the camera folder, then calls UpdataPic on
        // the current Android activity with the path relative to DCIM.
        destination = "/mnt/sdcard/DCIM/Camera";
        string fileName = "/QRShare_" + LocalDataManager.ID.ToString() + "_" + LocalDataManager.QRSharePicNum.ToString() + ".png";
        if (!Directory.Exists(destination))
        {
            Directory.CreateDirectory(destination);
        }
        destination = destination + "/" + fileName;
        Path_save = destination;
        if (ShareTool.Instance.CurrTexture2D != null)
        {
            File.WriteAllBytes(Path_save, ShareTool.Instance.CurrTexture2D.EncodeToPNG());
        }
        var up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("UpdataPic", new object[] { "Camera/" + fileName });
    }

    private void GetQRPic()
    {

        ShareTool.Instance.GetQRPic((texture) =>
        {
            // Falls back to the picture named 101 when the numbered one is not found.
            var tempTexture = Singleton<GameResMgr>.Instance.GetTextureByName(LocalDataManager.QRSharePicNum.ToString(), false) as Texture2D;
            if (tempTexture == null)
            {
                tempTexture = Singleton<GameResMgr>.Instance.GetTextureByName("101", false) as Texture2D;
            }
            // Nearest-neighbour resample of the source to 64×64, written at offset 118 on both
            // axes, so pixels 118 to 181 are covered; a 128-pixel-wide source gives wScale 2, so
            // column i = 10 reads source x = 20.
            float wScale = tempTexture.width / 64f;
            float hScale = tempTexture.height / 64f;
            for (int i = 0; i < 64; i++)
            {
                for (int j = 0; j < 64; j++)
                {
                    texture.SetPixel(118 + i, 118 + j, tempTexture.GetPixel((int)(i * wScale), (int)(j * hScale)));
                }
            }
            // Apply uploads the SetPixel edits; without it the displayed texture would not show
            // the overlay.
            texture.Apply();
            Texture_QRCode.mainTexture = texture;
        }, true);
    }

    public override void Refresh()
    {
        base.Refresh();
        Label_URL.text = ShareTool.Instance.ShortQRShareUrl;
        GetQRPic();
        Label_TodayCount.text = Singleton<ShopDataModel>.Instance.TodayCount.ToString();
        Label_TotalCount.text = Singleton<ShopDataModel>.Instance.TotalCount.ToString();
    }
}
