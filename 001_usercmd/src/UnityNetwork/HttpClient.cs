/*
 * Sends an HTTP POST per request and turns the framed binary reply into a protobuf object passed
 * to a caller's delegate. New creates a GameObject carrying the component and copies NetManager's
 * error hooks into it. Request builds a query string and starts the loadData coroutine, which
 * throttles, posts, records a cookie for message 1 and passes the bytes to ParseData. ParseData
 * checks the frame, decompresses and deserializes it, and OnResult sends the outcome to the
 * success, error, tips or connection callbacks. Every instance shares the static cookie, the set
 * of in-flight requests and the last send time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using ProtoBuf;
using UnityNetwork;


namespace UnityNetwork
{
    public class HttpClient : MonoBehaviour
    {
        public string domainUrl;
        Type objType;
        Type errorType;
        object obj;
        object errorObj;
        string wwwError;
        /// <summary>
        /// Two-argument callback set by Request&lt;T, ErrType&gt;. It receives (object, null) on
        /// success or (null, error object) on an error reply.
        /// </summary>
        Delegate callBack;
        /// <summary>
        /// Single-argument error callback set by Request&lt;T&gt;.
        /// </summary>
        Delegate errCallBack;
        /// <summary>
        /// This hook and the next are copied from NetManager by New.
        /// </summary>
        Delegate errTipsCallBack;
        Delegate errConnectCallBack;


        byte[] data;
        WWWForm form;
        int curMsg;
        private bool needLoading = true;
        Dictionary<string, string> RequstDic = new Dictionary<string, string>();
        private enum ErrorCode
        {
            None = 0,
            ArgsError = 1, // 参数不匹配
            ConnectError = 2, // 连接失败
            ProtoBufError = 3,  // 序列化失败
            DecompressError = 4,    // 解压缩失败
            CallBackError = 5, // 出现错误返回
        }

        /// <summary>
        /// Holds url plus parameter string for each request in flight, shared by all instances. An
        /// identical request is dropped while one is still pending.
        /// </summary>
        private static Dictionary<string, string> RequestDic = new Dictionary<string, string>();

        /// <summary>
        /// Header dictionary built from the login reply's cookies and sent with every later post.
        /// While it is null, Request accepts only message 1.
        /// </summary>
        public static Dictionary<string, string> SelfCookie = null;

        /// <summary>
        /// Shared by all instances, so posts from any client are spaced at least 0.101 seconds
        /// apart.
        /// </summary>
        private static DateTime lastSendTime = DateTime.Now;

        public static bool HaveCookie
        {
            get
            {
                return SelfCookie != null;
            }
        }

        string _strRequest;

        IEnumerator loadData(string url, string par)
        {
            //是由存在一样的请求
            _strRequest = url + par;
            // A duplicate ends at once through LoadOver, with no post and no callback. LoadStart
            // is never called for it, yet LoadOver still fires the load-over hook.
            if (RequestDic.ContainsKey(_strRequest))
            {
                LoadOver();
                yield break;
            }
            RequestDic.Add(_strRequest, _strRequest);

            LoadStart();
            // Waits one frame at a time until 0.101 s have passed since the last post. For
            // example, if the previous post was 40 ms ago, frames are skipped for about 61 ms
            // more.
            while ((DateTime.Now - lastSendTime).TotalSeconds < 0.101f)
            {
                yield return new WaitForEndOfFrame();
            }
            lastSendTime = DateTime.Now;

            WWWForm form = new WWWForm();
            // The whole parameter string, such as c=5&id=7, goes through SecretInfo.ToBase64 into
            // a single form field named b.
            form.AddField("b", SecretInfo.ToBase64(par));

            WWW www = new WWW(url, form.data, SelfCookie);
            yield return www;
            if (www.error == null && www.bytes != null)
            {
                data = www.bytes;
                // The cookie is captured before parsing, and only from a reply without a transport
                // error, so it is kept even if the body then fails to parse.
                if (curMsg == 1)//如果请求登陆的话，记录Cookie
                {
                    Dictionary<string, string> tempDic = UnityCookies.ParseCookies(www);
                    if (tempDic != null)
                    {
                        SelfCookie = UnityCookies.GetCookieRequestHeader(tempDic);
                    }
                }
                // Exceptions that ParseData does not catch itself, such as decompression failures,
                // are logged here and no callback runs.
                try
                {
                    ParseData();
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                }
            }
            else
            {
                wwwError = www.error;
                OnResult(ErrorCode.ConnectError);
            }
            LoadOver();
            // The key is removed only after the reply has been handled. A repeat of the same
            // request issued from inside a callback still counts as a duplicate and is dropped.
            if (RequestDic.ContainsKey(_strRequest))
            {
                RequestDic.Remove(_strRequest);
            }

        }


        /// <summary>
        /// The frame has three length bytes (low byte first) counting the protocol number plus
        /// body, then one compression byte, then two protocol bytes (low first), then the body.
        /// </summary>
        void ParseData()
        {
            // Accepts a 3-byte reply or any reply of at least 6 bytes. Lengths 0 to 2, 4 and 5 are
            // rejected.
            if (data == null || (data.Length < 6 && data.Length != 3))
            {
                wwwError = "Invalid data length";
                OnResult(ErrorCode.ProtoBufError);
                return;
            }
            if (data != null && data.Length >= 3)
            {
                if (data.Length == 3)
                {
                    obj = null;
                    OnResult(ErrorCode.None); //返回obj空
                    return;
                }

                byte b1 = data[0];
                byte b2 = data[1];
                byte b3 = data[2];
                int length = b1 | (b2 << 8) | (b3 << 16);
                // Subtracting the 2 protocol bytes leaves the body size. For example, header 12 in
                // a 16-byte reply gives 10, which passes because 10 <= 16 - 6.
                length = length - 2;
                if (length < 0 || length > data.Length - 6)
                {
                    wwwError = "Invalid data length";
                    OnResult(ErrorCode.ProtoBufError);
                    return;
                }
                byte compress_type = data[3];
                int protocol = data[4] | (data[5] << 8);
                byte[] tmpBytes = new byte[length];
                Buffer.BlockCopy(data, 6, tmpBytes, 0, length);
                // Any compression type other than unencrypted and Zip is treated as Snappy.
                if (compress_type != MessageCompressType.Unencrypted)
                {
                    if (compress_type == MessageCompressType.Zip)
                    {
                        tmpBytes = MessageParse.DecompressData(tmpBytes);
                    }
                    else
                    {
                        tmpBytes = MessageParse.SnappyDecompressData(tmpBytes);
                    }
                }
                MemoryStream buffer = new MemoryStream(tmpBytes);
                buffer.SetLength(tmpBytes.Length);
                // Deserializes into the error type given to Request, while every other protocol
                // uses the reply type.
                if (protocol == 25) //错误返回
                {
                    try
                    {
                        errorObj = ProtoBuf.Serializer.NonGeneric.Deserialize(errorType, buffer);
                    }
                    catch (Exception ex)
                    {
                        wwwError = ex.Message;
                        OnResult(ErrorCode.ProtoBufError);
                        return;
                    }
                    OnResult(ErrorCode.CallBackError);
                }
                else
                {
                    try
                    {
                        obj = ProtoBuf.Serializer.NonGeneric.Deserialize(objType, buffer);
                    }
                    catch (Exception ex)
                    {
                        wwwError = ex.Message;
                        OnResult(ErrorCode.ProtoBufError);
                        return;
                    }
                    OnResult(ErrorCode.None);
                }
            }
        }

        /// <summary>
        /// Always closes the loading panel first, then invokes the delegates by reflection. The
        /// argument array has two values for the Request&lt;T, ErrType&gt; callback and one for
        /// every other callback.
        /// </summary>
        void OnResult(ErrorCode error)
        {
            UIManager.Instance.CloseUI(GamePanelResName.Loading);
            switch (error)
            {

                case ErrorCode.None:
                    if (callBack != null)
                    {
                        callBack.Method.Invoke(callBack.Target, new System.Object[] { obj, null });
                    }
                    break;

                case ErrorCode.CallBackError:
                    // The two-argument callback takes priority, so errCallBack runs only when no
                    // two-argument callback was set.
                    if (callBack == null)
                    {
                        if (errCallBack != null)
                        {
                            errCallBack.Method.Invoke(errCallBack.Target, new System.Object[] { errorObj });
                        }
                    }
                    else
                    {
                        callBack.Method.Invoke(callBack.Target, new System.Object[] { null, errorObj });
                    }

                    // NetManager's tips hook runs in addition to whichever callback handled the
                    // error.
                    if (errTipsCallBack != null && (errorObj != null))
                    {
                        errTipsCallBack.Method.Invoke(errTipsCallBack.Target, new System.Object[] { errorObj });
                    }
                    break;

                case ErrorCode.ProtoBufError:
                case ErrorCode.ConnectError:
                    // Parse and transport failures go only to the connection hook, and only when
                    // there is a message. ArgsError falls to the default case and notifies no one.
                    if (errConnectCallBack != null && (wwwError != null))
                    {
                        errConnectCallBack.Method.Invoke(errConnectCallBack.Target, new System.Object[] { wwwError });
                    }
                    break;

                default:
                    break;
            }

        }

        /// <summary>
        /// Returns false without posting when not logged in or when args is not made of key/value
        /// pairs. In both cases OnResult still runs with the failure.
        /// </summary>
        public bool Request<T, ErrType>(int msg, System.Action<T,ErrType> callBack, params object[] args)
        {
            // Message 1 is allowed without a cookie because its reply is where loadData records
            // the cookie.
            if (SelfCookie == null && msg != 1)
            {
                wwwError = "Not logged in";
                Debuger.Log("Not logged in....");
                OnResult(ErrorCode.ConnectError);
                return false;
            }
            curMsg = msg;
            objType = typeof(T);
            errorType = typeof(ErrType);
            this.callBack = callBack;
            if (args.Length % 2 != 0)
            {
                Debuger.Log("[HTTP] 参数不成对！");
                OnResult(ErrorCode.ArgsError);
                return false;
            }
            int num = (int)args.Length / 2;
            string url = domainUrl;
            // Builds c=<msg> followed by each pair. For example, Request(5, cb, "id", 7) yields
            // c=5&id=7.
            string par = "c=" + msg;
            for (int i = 0; i < num; i++)
            {
                par += "&" + args[i * 2].ToString() + "=" + args[i * 2 + 1].ToString();
            }
            StartCoroutine(loadData(url, par));
            return true;
        }

        /// <summary>
        /// Registers only errCallBack, with T as the error type. A protocol 25 reply reaches it
        /// through OnResult.
        /// </summary>
        public bool Request<T>(int msg, System.Action<T> callBack, params object[] args)
        {
            if (SelfCookie == null && msg != 1)
            {
                wwwError = "Not logged in";
                OnResult(ErrorCode.ConnectError);
                return false;
            }
            curMsg = msg;
            errorType = typeof(T);
            errCallBack = callBack;
            if (args.Length % 2 != 0)
            {
                OnResult(ErrorCode.ArgsError);
                return false;
            }
            int num = (int)args.Length / 2;
            string url = domainUrl;
            string par = "c=" + msg;
            for (int i = 0; i < num; i++)
            {
                par += "&" + args[i * 2].ToString() + "=" + args[i * 2 + 1].ToString();
            }
            StartCoroutine(loadData(url, par));
            return true;
        }


        /// <summary>
        /// Fires NetManager's load-start hook unless the instance was created with loading set to
        /// false.
        /// </summary>
        void LoadStart()
        {
            if (needLoading)
            {
                if (NetManager.instance.OnHttpMsgLoadStart != null)
                {
                    NetManager.instance.OnHttpMsgLoadStart();
                }
            }
        }

        void LoadOver()
        {
            if (needLoading)
            {
                if (NetManager.instance.OnHttpMsgLoadOver != null)
                {
                    NetManager.instance.OnHttpMsgLoadOver();
                }
            }
            // Runs after each finished or dropped request and removes the GameObject, with this
            // component, 2.5 seconds later.
            Destroy(this.gameObject, 2.5f);
        }

        /// <summary>
        /// Creates a named GameObject carrying a new HttpClient. The hooks are copied at this
        /// moment, so later reassignment of those NetManager fields does not reach this instance.
        /// </summary>
        public static HttpClient New(string url, string netname, bool loading = true)
        {

            GameObject httpClient = new GameObject("~net->" + netname);
            HttpClient component = httpClient.AddComponent<HttpClient>();
            component.domainUrl = url;
            component.errTipsCallBack = NetManager.instance.OnHttpMsgErrCallBack;
            component.errConnectCallBack = NetManager.instance.OnHttpMsgConnectErrCallBack;
            component.needLoading = loading;
            return component;
        }
    }

}
