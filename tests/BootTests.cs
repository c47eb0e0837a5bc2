/*
 * Builds by hand the scene objects of the App scene and drives AppLoader with a local HTTP server,
 * checking several things. The first is the version check that picks the downloaded or the bundled
 * Lua package. The second is the localized notice when no package loads. The others are the
 * forwarding of lifecycle messages to Lua handlers, the splash scene order, and the log reports
 * sent to Lua. The tests change process-wide state (current directory, AppConfig locale,
 * AppLoader's static handlers, UI culture), and Dispose or finally blocks put it back.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using SLua;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BootTests : JobTest, IDisposable
{
    readonly string cwd = Environment.CurrentDirectory;
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own directory name.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "boot-" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// xUnit calls this after each test; it undoes the global settings that the tests assign.
    /// </summary>
    public void Dispose()
    {
        Environment.CurrentDirectory = cwd;
        AppConfig.Get()["locale"] = "global";
        AppLoader.onApplicationFocus = null;
        AppLoader.onApplicationPause = null;
        AppLoader.onApplicationQuit = null;
    }

    /// <summary>
    /// Climbs from the test output folder to the folder that holds Game.slnx, then packages the
    /// real App.lua under the name Common/App.
    /// </summary>
    static byte[] ShippedPackage()
    {
        var root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "Game.slnx"))) root = Path.GetDirectoryName(root);
        return LocalServer.Package(("Common/App", File.ReadAllText(Path.Combine(root, "Assets/LuaScript/Common/App.lua"))));
    }

    /// <summary>What the App scene holds: AppLoader and its inactive TempPopup.</summary>
    static AppLoader Scene(string prefix, out GameObject popup)
    {
        // Both URL keys point at the same prefix, so the app reaches the test server whether the
        // locale is global or cn.
        AppConfig.Get()["assetUrlGlobal"] = prefix;
        AppConfig.Get()["assetUrlCn"] = prefix;
        popup = new GameObject("TempPopup");
        popup.SetActive(false);
        // Each slash-separated part becomes a child of the previous one. A part named Button gets
        // a Button and every other part gets a Text, so Button/Text is a Text under a Button.
        // Because the popup is inactive, their Awake waits until it is shown.
        foreach (var name in new[] { "Text_Title", "Text_Message", "Button/Text" })
        {
            var parent = popup.transform;
            foreach (var part in name.Split('/'))
            {
                var go = new GameObject(part);
                go.transform.SetParent(parent);
                parent = go.transform;
                if (part == "Button") go.AddComponent<Button>(); else go.AddComponent<Text>();
            }
        }
        // Awake runs inside AddComponent, before TempPopup is assigned; Start only runs on the
        // first frame.
        var loader = new GameObject("AppLoader").AddComponent<AppLoader>();
        loader.TempPopup = popup;
        return loader;
    }

    /// <summary>
    /// Reads the Lua table that AppLoader keeps in its private self field; it stays null until the
    /// app script has run.
    /// </summary>
    static LuaTable App(AppLoader loader) =>
        (LuaTable)typeof(AppLoader).GetField("self", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(loader);

    [Theory]
    [InlineData(0, false)] // the server's version equals the client's: download script.ljh
    [InlineData(1, true)]  // an older major version: take the bundled package
    public void Job1_BootStartsCommonAppFromTheDownloadedOrBundledPackage(int olderMajor, bool useLocal)
    {
        var v = Application.version.Split('.');
        // For example, with a version of 1.2.3 and olderMajor 1, the server reports 0.9.9. With
        // olderMajor 0, it reports the exact client version instead.
        var serverVersion = (int.Parse(v[0]) - olderMajor) + ".9.9";
        // The stub's Resources.Load reads Assets/Resources/<name>.bytes relative to the current
        // directory, so the package goes there and the directory is switched.
        Directory.CreateDirectory(Path.Combine(dir, "Assets/Resources"));
        File.WriteAllBytes(Path.Combine(dir, "Assets/Resources/script.bytes"), ShippedPackage());
        Environment.CurrentDirectory = dir;
        // Only the version file is answered specially; any other path gets the package, including
        // script.ljh.
        using var server = new LocalServer(r => r.Url.AbsolutePath.EndsWith("/appVersion.txt")
            ? (200, Encoding.UTF8.GetBytes(olderMajor == 0 ? Application.version : serverVersion))
            : (200, ShippedPackage()));

        var loader = Scene(server.Prefix, out _);
        // The app script counts frames in self.frames; three frames show that it started and kept
        // updating.
        FramesUntil(() => App(loader) != null && App(loader)["frames"] is long n && n >= 3);

        Assert.Equal(useLocal, ScriptManager.UseLocal);
        Assert.Same(AppConfig.Get(), App(loader)["config"]);
        Assert.Contains("GET /LGUC/AndroidLINEGame/appVersion.txt", server.Requests);
        // The package is fetched only when the versions match; the older server major makes the
        // loader use the bundled copy.
        Assert.Equal(!useLocal, server.Requests.Contains("GET /LGUC/script.ljh"));
    }

    [Theory]
    [InlineData("global", "en-US", "Notice", "OK")]
    [InlineData("global", "ko-KR", "알림", "확인")]
    [InlineData("cn", "ko-KR", "提示", "确认")]
    public void Job2_WithoutTheScriptPackageTheNoticeShowsAndReloadsApp(string locale, string culture, string title, string button)
    {
        AppConfig.Get()["locale"] = locale;
        var ui = CultureInfo.CurrentUICulture;
        // The stub derives Application.systemLanguage from this culture. The cn case expects
        // Chinese text despite ko-KR, so the cn locale wins over the system language.
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        try
        {
            // Nothing listens at this prefix, so the download fails and the notice popup is shown.
            Scene(LocalServer.UnusedPrefix(), out var popup);
            FramesUntil(() => popup.activeSelf);

            Assert.True(popup.activeSelf);
            Assert.Equal(title, popup.transform.Find("Text_Title").GetComponent<Text>().text);
            Assert.Equal(button, popup.transform.Find("Button/Text").GetComponent<Text>().text);
            // The stub's LoadScene only records the scene name, which is what the next line
            // checks.
            popup.transform.Find("Button").GetComponent<Button>().onClick.Invoke();
            Assert.Equal("App", SceneManager.GetActiveScene().name);
        }
        finally { CultureInfo.CurrentUICulture = ui; }
    }

    [Fact]
    public void Job3_LifecycleMessagesReachTheLuaHandlers()
    {
        // Assigning a table of the form {'+=', f} adds f to the event and {'-=', f} removes it.
        // After these three lines only the handler that sets last remains.
        var seen = LuaTable(@"
            local seen = {}
            AppLoader.onApplicationFocus = function(f) seen.focus = f end
            AppLoader.onApplicationPause = function(p) seen.pause = p end
            local quit = function() seen.quit = (seen.quit or 0) + 1 end
            AppLoader.onApplicationQuit = {'+=', quit}
            AppLoader.onApplicationQuit = {'+=', function() seen.last = true end}
            AppLoader.onApplicationQuit = {'-=', quit}
            return seen");
        var go = new GameObject("AppLoader");
        go.AddComponent<AppLoader>();

        go.SendMessage("OnApplicationFocus", true);
        go.SendMessage("OnApplicationPause", false);
        // The stub's Quit sends OnApplicationQuit to every component, including this AppLoader.
        Application.Quit();

        Assert.Equal(true, seen["focus"]);
        Assert.Equal(false, seen["pause"]);
        Assert.Equal(true, seen["last"]);
        // A nil count proves that '-=' removed the first quit handler.
        Assert.Null(seen["quit"]);
    }

    [Fact]
    public void Job4_SplashLoadsTheSplashSceneThenApp()
    {
        new GameObject("Splash").AddComponent<Splash>();
        // realtimeSinceStartup counts from the stub clock's start, so these waits are real
        // seconds. At 2.7 s the splash scene must be active, and by 4.7 s App must be loaded.
        FramesUntil(() => Time.realtimeSinceStartup > 2.7);
        Assert.Equal("SplashLINE_QuasaLia", SceneManager.GetActiveScene().name);
        FramesUntil(() => Time.realtimeSinceStartup > 4.7);
        Assert.Equal("App", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Job13_AnErrorOrExceptionSendsTheLogReportToLua()
    {
        // The handler is created before the script sets SetSendReport, so the Debug calls below go
        // through it.
        new LuaLogHandler();
        var sent = LuaTable(@"
            local sent = { count = 0 }
            LuaLogHandler.SetSendReport = function(report) sent.count = sent.count + 1; sent.last = report end
            return sent");

        Debug.Log("a plain line");
        // A plain log line sends no report.
        Assert.Equal(0L, sent["count"]);
        Debug.LogError("an error");
        Assert.Equal(1L, sent["count"]);
        // The earlier plain line appears in the error report's text, so reports carry previous log
        // lines. The carriage returns are removed so the check holds with either line ending.
        Assert.Contains("a plain line\n", ((string)sent["last"]).Replace("\r", ""));
        Debug.LogException(new InvalidOperationException("an exception"));
        Assert.Equal(2L, sent["count"]);
        Assert.Contains("an exception", (string)sent["last"]);
    }
}
