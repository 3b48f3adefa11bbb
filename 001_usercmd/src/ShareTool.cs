/*
 * Builds the player's share link and renders it as a QR code image. QRInit composes the long link
 * from the configured base plus the player's id and escaped account. It reuses a short link cached
 * per account, or else asks the configured shortening service in a coroutine and caches the
 * answer. CheckShareUrl fills any missing link with the long form, so GetQRPic always has
 * something to encode. GetQRPic then draws a 300×300 texture, writes it as a PNG to the temporary
 * cache and hands it to the caller.
 */
using System;
using System.Collections;
using com.google.zxing;
using com.google.zxing.qrcode;
using com.google.zxing.qrcode.decoder;
using UnityEngine;
using System.IO;
using LitJson;

public class ShareTool:MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until this component's first frame.
    /// </summary>
    public static ShareTool Instance = null;

    public string cachePicUrl;
    public string QRShareUrl;//长地址
    public string ShortQRShareUrl;//短地址
    public Texture2D CurrTexture2D;

    void Start()
    {
        Instance = this;
    }

    /// <summary>
    /// Counts the remaining retries; GetShortUrl resets it to 5, so a link costs one request plus
    /// at most five retries.
    /// </summary>
    public int tryToLinkNum = 5;//try to get the short link 5 times,if not success,finally,use the long address.

    public void QRInit()
    {
        string shortlink = LocalDataManager.GetShortLink(Uri.EscapeDataString(LocalDataManager.PlayerAccount));

        if( !string.IsNullOrEmpty(shortlink))
        {
            ShortQRShareUrl = shortlink;
        }

        // Without the QR_SHARE_URL entry neither link is built; only a cached short link may
        // already be set.
        if (Singleton<ConfigManager>.Instance.GetGameConfig("QR_SHARE_URL") == null)
        { return; }
        // Link format: "<config>?id=<ID>&Account=<escaped account>".
        QRShareUrl = Singleton<ConfigManager>.Instance.GetGameConfig("QR_SHARE_URL").Config + "?id=" + LocalDataManager.ID + "&Account=" + Uri.EscapeDataString(LocalDataManager.PlayerAccount);
        if (string.IsNullOrEmpty(shortlink))
        {
            this.GetShortUrl(QRShareUrl, (string link) =>
            {
                ShortQRShareUrl = link;
                // Cached under the escaped account, the same key read at the top, so the next
                // QRInit skips the request.
                LocalDataManager.SetShortLink(Uri.EscapeDataString(LocalDataManager.PlayerAccount), link);
                Debuger.Log("QRShareUrl: " + QRShareUrl);
            });
        }

    }

    public void CheckShareUrl()
    {
        if(QRShareUrl == null)
        {
            QRShareUrl = GameConfig.Get("QR_SHARE_URL").Config + "?id=" + LocalDataManager.ID + "&Account=" + Uri.EscapeDataString(LocalDataManager.PlayerAccount);
        }
        if(ShortQRShareUrl == null)
        {
            // Falls back to the long form, so the short link is never null after this, even when
            // shortening never answered.
            ShortQRShareUrl = GameConfig.Get("QR_SHARE_URL").Config + "?id=" + LocalDataManager.ID + "&Account=" + Uri.EscapeDataString(LocalDataManager.PlayerAccount);
        }
    }

    public void GetQRPic(Action<Texture2D> completeFunc,bool isShowLoading = true)
    {
        cachePicUrl = Application.temporaryCachePath + "/QRShare_" + LocalDataManager.ID + ".png";
        CheckShareUrl();
        if (completeFunc != null)
        {
            // The QR is built synchronously and always encodes the long link, not the short one.
            completeFunc(CreateQRCode(QRShareUrl, cachePicUrl, isShowLoading));
        }
    }

    #region QRCode
    Texture2D CreateQRCode(string context, string saveurl, bool isShowLoading = true)
    {
        QRCodeWriter qrw = new QRCodeWriter();

        System.Collections.Hashtable ht = new System.Collections.Hashtable();

        // Level H error correction keeps the code readable when part of it is damaged or covered.
        ht.Add(EncodeHintType.ERROR_CORRECTION, ErrorCorrectionLevel.H);

        com.google.zxing.common.ByteMatrix newQE = qrw.encode(context, BarcodeFormat.QR_CODE, 300, 300, ht);

        Texture2D texture2D = new Texture2D(300, 300, TextureFormat.RGBA32, false);

        for (int i = 0; i < 300; i++)
        {
            for (int j = 0; j < 300; j++)
            {
                // Zero modules become black pixels and all others white.
                if (newQE.get_Renamed(j, i) == 0)
                {
                    texture2D.SetPixel(i, j, Color.black);
                }
                else
                {
                    texture2D.SetPixel(i, j, Color.white);
                }
            }
        }
        texture2D.Apply(false);
        // Overwrites the same per-ID file on every call.
        FileStream fs = new FileStream(saveurl, FileMode.Create);
        byte[] pngData = texture2D.EncodeToPNG();
        fs.Write(pngData, 0, pngData.Length);
        fs.Flush();
        fs.Close();
        CurrTexture2D = texture2D;
        return texture2D;
    }
    #endregion

    #region GetShortLink

    public void GetShortUrl(string longUrl, Action<string> completeFunc)
    {
        if (Singleton<ConfigManager>.Instance.GetGameConfig("SHORT_URL") == null)
        { return; }
        tryToLinkNum = 5;
        StartCoroutine(LoadShortUrl(Singleton<ConfigManager>.Instance.GetGameConfig("SHORT_URL").Config, longUrl, completeFunc));
    }

    IEnumerator LoadShortUrl(string url, string longUrl, Action<string> completeFunc)
    {
        WWWForm form = new WWWForm();
        form.AddField("url", longUrl);
        WWW www = new WWW(url, form);
        yield return www;
        // A transport error or a missing body triggers a retry; a reply whose status is not "0"
        // does not, and the callback is then never called.
        if (www.error == null && www.text != null)
        {
            Debuger.Log("返回:" + www.text);
            JsonData json = JsonMapper.ToObject(www.text);
            try
            {
                // Expects JSON with "status" and "tinyurl"; a missing key is caught and only
                // logged.
                if (json["status"].ToString() == "0" && completeFunc != null)
                {
                    completeFunc(json["tinyurl"].ToString());                 
                }
            }
            catch (Exception err)
            {
                Debuger.Log(err.Message);
            }
        }
        else
        {
            if (tryToLinkNum > 0)
            {
                tryToLinkNum--;
                StartCoroutine(LoadShortUrl(url, longUrl, completeFunc));
            }
        }
    }
    #endregion
}
