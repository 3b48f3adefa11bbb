/*
 * The resource manager. BeginInit reads the server's index of each group; GetNeedDownloadRes and
 * GetLocaloadRes list the files that the cache lacks, from the server or from the app package.
 * The tasks added fetch them into the cache one at a time and record each in the local index;
 * WaitForTaskFinish calls back once no task is left. LoadAssetBundleFromCache loads a bundle of
 * the cache. Clear drops an attempt: its work still running no longer calls back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class ResmgrNative
{
    /// <summary>
    /// Created on the first access to Instance, and the constructor reads the cache index from
    /// disk, so that first access does file I/O.
    /// </summary>
    private static ResmgrNative instance;
    public static ResmgrNative Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ResmgrNative();
            }
            return instance;
        }
    }

    public class TaskState
    {
        /// <summary>
        /// Raised after every task, including one that failed, so it reaches taskcount even when
        /// errors occur.
        /// </summary>
        public int downloadcount;   // tasks ended since Clear
        public float currProcess;   // 0..1 of the running task
        public int taskcount;       // tasks queued since Clear

        public void Clear()
        {
            downloadcount = 0;
            currProcess = 0;
            taskcount = 0;
        }
    }

    public string cacheurl;
    public LocalVersion verLocal;
    public TaskState taskState = new TaskState();
    /// <summary>
    /// Total size of the files the last GetNeedDownloadRes call listed; each call and Clear reset
    /// it, and package files never add to it.
    /// </summary>
    public int m_intTotalBytes;

    string url;
    Dictionary<string, LocalVersion.VerInfo> verRemote = new Dictionary<string, LocalVersion.VerInfo>();
    Queue<IEnumerator> tasks = new Queue<IEnumerator>();
    List<Action> waiters = new List<Action>();
    bool working;
    int session;    // bumped by Clear: work of an earlier attempt no longer calls back

    ResmgrNative()
    {
        // The trailing slash matters because LocalVersion and Fetch join paths by plain
        // concatenation (root + group + "/" + name).
        cacheurl = Application.persistentDataPath + "/vercache/" + platform.platformString + "/";
        verLocal = new LocalVersion(cacheurl);
    }

    public void Clear()
    {
        // Bumped first, so every coroutine already running compares its captured session, finds a
        // mismatch and stops without calling back; the queue and the waiters are then emptied.
        session++;
        verRemote.Clear();
        tasks.Clear();
        waiters.Clear();
        m_intTotalBytes = 0;
        taskState.Clear();
    }

    public void BeginInit(string url, Action<Exception> onDone, string[] groups, int retries, bool useCache)
    {
        // AddTask reads url when it queues a task, so BeginInit has to come before any fetch from
        // the server.
        this.url = url;
        Driver.Instance.StartCoroutine(LoadRemoteVersion(url, onDone, groups, session));
    }

    IEnumerator LoadRemoteVersion(string url, Action<Exception> onDone, string[] groups, int mySession)
    {
        // Groups load one after another; the first error is reported and the rest are skipped, and
        // onDone(null) comes only once all groups have loaded.
        foreach (string group in groups)
        {
            WWW www = new WWW(url + group + "/" + LocalVersion.IndexFile);
            yield return www;
            // Checked after every yield, since Clear can run while a request is pending.
            if (mySession != session)
            {
                yield break;
            }
            if (www.error != null)
            {
                onDone(new Exception(www.error));
                yield break;
            }
            verRemote[group] = LocalVersion.Parse(group, www.text);
        }
        onDone(null);
    }

    // Files of the server's index that the cache lacks or holds in another version.
    public object GetNeedDownloadRes(string[] groups)
    {
        // Example: an index lists a (100 bytes), b (200) and c (50), and the cache holds b with
        // the same hash, so the list gets a and c and m_intTotalBytes becomes 150. A group that
        // BeginInit did not load is skipped.
        List<LocalVersion.ResInfo> list = new List<LocalVersion.ResInfo>();
        m_intTotalBytes = 0;
        foreach (string group in groups)
        {
            LocalVersion.VerInfo ver;
            if (!verRemote.TryGetValue(group, out ver))
            {
                continue;
            }
            foreach (LocalVersion.ResInfo info in ver.listfiles.Values)
            {
                if (!verLocal.Has(info))
                {
                    list.Add(info);
                    m_intTotalBytes += info.size;
                }
            }
        }
        return list;
    }

    // Files of the app package (StreamingAssets/<group>/ver.txt) that the cache lacks or holds in
    // another version.
    public object GetLocaloadRes(string[] groups)
    {
        // A file is listed only if the package also holds it beside the index.
        List<LocalVersion.ResInfo> list = new List<LocalVersion.ResInfo>();
        foreach (string group in groups)
        {
            string dir = Path.Combine(Application.streamingAssetsPath, group);
            string file = Path.Combine(dir, LocalVersion.IndexFile);
            if (!File.Exists(file))
            {
                continue;
            }
            foreach (LocalVersion.ResInfo info in LocalVersion.Parse(group, File.ReadAllText(file)).listfiles.Values)
            {
                if (!verLocal.Has(info) && File.Exists(Path.Combine(dir, info.name)))
                {
                    list.Add(info);
                }
            }
        }
        return list;
    }

    public void AddTask(LocalVersion.ResInfo info, Action<LocalVersion.ResInfo, Exception> cb, bool fromPackage)
    {
        taskState.taskcount++;
        // url and session are captured now, when the task is queued, not when it runs.
        tasks.Enqueue(Fetch(info, cb, fromPackage, url, session));
        StartWork();
    }

    public void WaitForTaskFinish(Action onFinish)
    {
        // If the queue is empty the waiter is still called, one frame later, because StartWork
        // starts a run that finds no task; added during a run, it is called when that run ends.
        waiters.Add(onFinish);
        StartWork();
    }

    void StartWork()
    {
        if (!working)
        {
            working = true;
            Driver.Instance.StartCoroutine(Work());
        }
    }

    IEnumerator Work()
    {
        // Waiting one frame lets tasks added in the same frame join this run.
        yield return null;
        while (tasks.Count > 0)
        {
            IEnumerator task = tasks.Dequeue();
            // The task is stepped inside this coroutine, so only one fetch is ever active.
            while (task.MoveNext())
            {
                yield return task.Current;
            }
        }
        working = false;
        // Waiters are copied and cleared before any is called; working is already false, so a
        // waiter that adds a task starts a new run.
        List<Action> done = new List<Action>(waiters);
        waiters.Clear();
        foreach (Action a in done)
        {
            a();
        }
    }

    IEnumerator Fetch(LocalVersion.ResInfo info, Action<LocalVersion.ResInfo, Exception> cb, bool fromPackage, string fromUrl, int mySession)
    {
        string rel = info.group + "/" + info.name;
        byte[] bytes = null;
        Exception err = null;
        if (fromPackage)
        {
            try
            {
                bytes = File.ReadAllBytes(Path.Combine(Application.streamingAssetsPath, rel));
            }
            catch (Exception e)
            {
                err = e;
            }
        }
        else
        {
            WWW www = new WWW(fromUrl + rel);
            // Progress is polled each frame for the bar; a package read is synchronous and leaves
            // currProcess alone.
            while (!www.isDone)
            {
                taskState.currProcess = www.progress;
                yield return null;
            }
            if (www.error != null)
            {
                err = new Exception(www.error);
            }
            else
            {
                bytes = www.bytes;
            }
        }
        // A cleared attempt writes nothing to the cache and does not call back.
        if (mySession != session)
        {
            yield break;
        }
        if (err == null)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(cacheurl + rel));
                File.WriteAllBytes(cacheurl + rel, bytes);
                // Only the in-memory index changes; verLocal.Save has to run to keep it on disk.
                verLocal.Set(info);
            }
            catch (Exception e)
            {
                err = e;
            }
        }
        taskState.downloadcount++;
        taskState.currProcess = 0;
        cb(info, err);
    }

    public void LoadAssetBundleFromCache(string path, string tag, Action<AssetBundle, string> cb)
    {
        Driver.Instance.StartCoroutine(LoadBundle(path, tag, cb));
    }

    IEnumerator LoadBundle(string path, string tag, Action<AssetBundle, string> cb)
    {
        yield return null;
        AssetBundle ab = AssetBundle.LoadFromFile(cacheurl + path);
        // When LoadFromFile returns null, for a missing or unreadable bundle, cb is never called.
        if (ab != null)
        {
            cb(ab, tag);
        }
    }
}
