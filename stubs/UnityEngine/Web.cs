// Stand-in for UnityEngine: WWW and WWWForm (real HTTP on a worker thread; file:// reads the file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        private readonly StringBuilder m_body = new StringBuilder();

        public void AddField(string fieldName, string value)
        {
            if (m_body.Length > 0) m_body.Append('&');
            m_body.Append(WWW.EscapeURL(fieldName)).Append('=').Append(WWW.EscapeURL(value ?? ""));
        }

        public byte[] data { get { return Encoding.UTF8.GetBytes(m_body.ToString()); } }

        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
        }
    }

    public sealed class WWW : YieldInstruction
    {
        private readonly string m_url;
        private volatile bool m_done;
        private byte[] m_bytes = new byte[0];
        private string m_error;
        private Dictionary<string, string> m_responseHeaders = new Dictionary<string, string>();
        private float m_progress;

        static WWW() { ServicePointManager.DefaultConnectionLimit = 32; }

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }

        public WWW(string url, byte[] postData) : this(url, postData, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_url = url;
            Dictionary<string, string> h = headers == null ? new Dictionary<string, string>() : new Dictionary<string, string>(headers);
            // The download runs on a background thread from the constructor on, so it advances
            // without frame updates, and a process exit ends it unfinished. isDone turns true only
            // in Run's finally block, after the fields the getters read have been set.
            Thread worker = new Thread(() => Run(url, postData, h));
            worker.IsBackground = true;
            worker.Start();
        }

        public string url { get { return m_url; } }
        public bool isDone { get { return m_done; } }
        public float progress { get { return m_done ? 1f : m_progress; } }
        public string error { get { return m_done ? m_error : null; } }
        public byte[] bytes { get { return m_done ? m_bytes : new byte[0]; } }
        public string text { get { return m_done ? Encoding.UTF8.GetString(m_bytes) : ""; } }

        // The answer is read whole on its own thread; nothing stays open to close.
        public void Dispose() { }
        public Dictionary<string, string> responseHeaders { get { return m_done ? m_responseHeaders : new Dictionary<string, string>(); } }

        internal static string EscapeURL(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(s))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.') sb.Append(c);
                else if (c == ' ') sb.Append('+');
                else sb.Append('%').Append(((int)b).ToString("x2"));
            }
            return sb.ToString();
        }

        private void Run(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                {
                    string path = Uri.UnescapeDataString(url.Substring("file://".Length));
                    if (File.Exists(path)) m_bytes = File.ReadAllBytes(path);
                    else m_error = "Couldn't open file " + path;
                    return;
                }
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Timeout = 60000;
                req.ReadWriteTimeout = 60000;
                req.ServicePoint.Expect100Continue = false;
                req.AllowAutoRedirect = true;
                req.Proxy = null;
                foreach (KeyValuePair<string, string> kv in headers)
                {
                    switch (kv.Key.ToLowerInvariant())
                    {
                        case "content-type": req.ContentType = kv.Value; break;
                        case "user-agent": req.UserAgent = kv.Value; break;
                        case "accept": req.Accept = kv.Value; break;
                        case "referer": req.Referer = kv.Value; break;
                        case "content-length": case "host": case "connection": break;
                        default: req.Headers[kv.Key] = kv.Value; break;
                    }
                }
                if (postData != null)
                {
                    req.Method = "POST";
                    if (req.ContentType == null) req.ContentType = "application/x-www-form-urlencoded";
                    req.ContentLength = postData.Length;
                    using (Stream s = req.GetRequestStream()) s.Write(postData, 0, postData.Length);
                }
                HttpWebResponse resp;
                try { resp = (HttpWebResponse)req.GetResponse(); }
                catch (WebException e)
                {
                    resp = e.Response as HttpWebResponse;
                    if (resp == null) { m_error = e.Message; return; }
                }
                using (resp)
                {
                    Dictionary<string, string> rh = new Dictionary<string, string>();
                    rh["STATUS"] = "HTTP/" + resp.ProtocolVersion + " " + (int)resp.StatusCode + " " + resp.StatusDescription;
                    foreach (string key in resp.Headers.AllKeys) rh[key.ToUpperInvariant()] = resp.Headers[key];
                    using (Stream s = resp.GetResponseStream())
                    using (MemoryStream ms = new MemoryStream())
                    {
                        long total = resp.ContentLength;
                        byte[] buf = new byte[16384];
                        int n;
                        while ((n = s.Read(buf, 0, buf.Length)) > 0)
                        {
                            ms.Write(buf, 0, n);
                            // Until the end, progress stays below 1, and it stays 0 when the
                            // answer gives no length; it reaches 1 only when isDone turns true.
                            if (total > 0) m_progress = Math.Min(0.99f, (float)ms.Length / total);
                        }
                        m_bytes = ms.ToArray();
                    }
                    m_responseHeaders = rh;
                    int code = (int)resp.StatusCode;
                    if (code < 200 || code >= 300) m_error = code + " " + resp.StatusDescription;
                }
            }
            catch (Exception e)
            {
                m_error = e.Message;
            }
            finally
            {
                m_done = true;
            }
        }
    }
}
