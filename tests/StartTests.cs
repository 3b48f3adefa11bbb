// The launcher's start, from Host.exe against the servers stand-in.
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Checks the launcher from boot to the login panel. Each test starts a device against a server
/// run, or with serve: false against none, and matches the device log, the server log or files
/// under the device's persistent folder. Tests that need other server content write into a data
/// folder from GameRun.CopyData or GameRun.VersionData before the run starts. Boot waits six
/// seconds and then shows, and tests append their clicks after it.
/// </summary>
public class StartTests
{
    const string Boot = "wait 6; show";

    [Fact]
    public void BootReachesTheLoginPanel()
    {
        using (GameRun run = new GameRun())
        {
            string log = run.Play(Boot);
            Assert.Contains("GET /android_ver/Version.txt", run.ServerLog);
            Assert.Contains("VerLabel \"版本号：1.5.0\"", log);
            Assert.Matches(new Regex(@"Input_account \[\S+\]"), log);
            Assert.Contains("Label_Server \"本机服务器\"", log);
            Assert.Contains("Label_NoticeContent", log);
            // The install-funnel steps and the analytics event are logged.
            Assert.Contains("report?type=5&params=yingyongbao,1,", log);
            Assert.Contains("Analysis event 1001", log);
        }
    }

    [Fact]
    public void NewerMinorVersionForcesTheUpdate()
    {
        using (GameRun run = new GameRun(GameRun.VersionData("1.6.0")))
        {
            string log = run.Play(Boot + "; click Button_SingleConfirm; wait 1; show");
            Assert.Contains("loadingState \"正在比对游戏版本\"", log);
            Assert.Contains("Pop_DownLoadApkPanel(Clone)", log);
            Assert.Contains("Label_Title \"发现新版本\"", log);
            Assert.Contains("Label_Content \"请下载安装最新版本后再进入游戏。\"", log);
            Assert.Contains("OpenURL http://www.gamestudio.example", log);
            Assert.DoesNotContain("Pop_LoginPanel", log);
        }
    }

    [Fact]
    public void FirstStartCopiesThePackageAndDownloadsNothing()
    {
        using (GameRun run = new GameRun())
        {
            run.Play(Boot);
            // The bundle must be in the persistent cache while no .unity3d download succeeded, so
            // it came from the package.
            Assert.True(File.Exists(Path.Combine(run.Persistent, "vercache/android/common/ui/ui.unity3d")));
            Assert.DoesNotContain(".unity3d 200", run.ServerLog);
        }
    }

    [Fact]
    public void ChangedFileIsDownloadedOnceAndTheIndexSaved()
    {
        string data = GameRun.CopyData();
        // Changing a file inside the bundle's folder makes ui.unity3d differ from the packaged
        // copy, so the first boot must fetch it.
        File.WriteAllText(Path.Combine(data, "001_usercmd/Bundles/common/ui/ui.unity3d/about.txt"), "changed");
        using (GameRun run = new GameRun(data))
        {
            Assert.Contains("VerLabel", run.Play(Boot));
            Assert.Contains("GET /common/ui/ui.unity3d 200", run.ServerLog);
            string index = File.ReadAllText(Path.Combine(run.Persistent, "vercache/android/common/ver.txt"));
            // The download count after the first boot is kept, so the second boot must add none
            // and leave the saved index unchanged.
            int downloads = Regex.Matches(run.ServerLog, "unity3d 200").Count;
            Assert.Contains("VerLabel", run.Play(Boot));
            Assert.Equal(downloads, Regex.Matches(run.ServerLog, "unity3d 200").Count);
            Assert.Equal(index, File.ReadAllText(Path.Combine(run.Persistent, "vercache/android/common/ver.txt")));
        }
    }

    [Fact]
    public void UnreachableServerFallsBackToTheCache()
    {
        string device;
        using (GameRun run = new GameRun())
        {
            run.Play(Boot);
            // The persistent folder outlives the first run and goes to an offline device, which
            // must still reach the version label from its cache within a longer ten-second wait.
            device = run.Persistent;
        }
        using (GameRun offline = new GameRun(serve: false) { Persistent = device })
        {
            string log = offline.Play("wait 10; show");
            Assert.Contains("VerLabel", log);
        }
    }

    [Fact]
    public void OffALanThePromptShowsTheSizeAndNowDownloads()
    {
        string data = GameRun.CopyData();
        File.WriteAllText(Path.Combine(data, "001_usercmd/Bundles/common/ui/ui.unity3d/about.txt"), "changed");
        // With Network set to Carrier, the changed bundle is fetched only after Button_Now, and
        // Label_Tel must contain a digit for the size.
        using (GameRun run = new GameRun(data) { Network = "Carrier" })
        {
            string log = run.Play(Boot + "; click Button_Now; wait 4; show");
            Assert.Matches(new Regex(@"Label_Tel "".*\d.*"""), log);
            Assert.Contains("GET /common/ui/ui.unity3d 200", run.ServerLog);
            Assert.Contains("VerLabel", log);
        }
    }

    [Fact]
    public void WithNoNetworkTheDialogButtonQuits()
    {
        using (GameRun run = new GameRun(serve: false) { Network = "None" })
        {
            // With no network the dialog shows at once. Its confirm must quit the host, so the log
            // never reaches the wait 1 that follows.
            string log = run.Play("wait 2; show; click Button_SingleConfirm; wait 1; show");
            Assert.Contains("Pop_DownLoadApkPanel(Clone)", log);
            Assert.Contains("[Host] quit", log);
            Assert.DoesNotContain("> wait 1", log);
        }
    }
}
