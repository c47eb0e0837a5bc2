/*
 * Drives each SDK wrapper class from Lua and checks either Lua-visible results or the "Java ..."
 * call lines the wrappers write to Console.Out, captured by Out. Answers from the platform side
 * come in three ways: AndroidJavaProxy.Invoke with a Java method name, SendMessage on a GameObject
 * named for its component, or calling a result handler directly. Lua tables carry values back, and
 * C# asserts on them after the chunk returns.
 */
using System;
using System.IO;
using System.Reflection;
using LGCoreLite;
using SLua;
using UnityEngine;
using Xunit;

public class ServiceTests : JobTest
{
    /// <summary>
    /// The text each captured call line shows for the current activity argument.
    /// </summary>
    const string Activity = "com.unity3d.player.UnityPlayer.currentActivity";

    /// <summary>What the action writes to Console.Out (Java call lines, logs).</summary>
    static string Out(Action run)
    {
        // Console.Out is swapped for a StringWriter and restored in finally, so a throwing action
        // still leaves later output going to the old writer.
        var old = Console.Out;
        var w = new StringWriter();
        Console.SetOut(w);
        try { run(); }
        finally { Console.SetOut(old); }
        return w.ToString();
    }

    /// <summary>
    /// A UserAuth with a fixed token, giving Job17_LoginOutcomes a success that carries
    /// credentials.
    /// </summary>
    class Auth : UserAuth
    {
        public override string getAccessToken() => "web-token";
    }

    /// <summary>
    /// Flags OnApplicationQuit, the message the engine sends components on quit, so a test can see
    /// that a button quits.
    /// </summary>
    class QuitProbe : MonoBehaviour
    {
        public bool quit;
        void OnApplicationQuit() => quit = true;
    }

    [Fact]
    public void Job14_FacebookLoginResultReachesAuthCallback()
    {
        // AuthCallback is set before Login so the not-available answer reaches Lua; Initialized
        // reads true after Init.
        var t = LuaTable(@"local t = {}
            AccountManager.AuthCallback = function(raw) t.raw = raw end
            AccountManager.Init()
            t.init = AccountManager.Initialized
            AccountManager.Login()
            return t");
        Assert.Equal(true, t["init"]);
        Assert.Contains("Facebook is not available here", (string)t["raw"]);
    }

    [Fact]
    public void Job15_GooglePlayGamesCallsAnswerLua()
    {
        // Every call answers at once with failure: Authenticate false, GetServerAuthCode false
        // with "SignInRequired", and IsAuthenticated false after SignOut.
        var t = LuaTable(@"local t = {}
            GPGSWrapper.Authenticate(function(ok) t.auth = ok end)
            GPGSWrapper.GetServerAuthCode(function(ok, code) t.ok = ok t.code = code end)
            GPGSWrapper.UnlockAchievement('first_win')
            GPGSWrapper.ShowAchievementsUI()
            GPGSWrapper.ShowLeaderboardUI()
            GPGSWrapper.SignOut()
            t.signedIn = GPGSWrapper.IsAuthenticated()
            return t");
        Assert.Equal(false, t["auth"]);
        Assert.Equal(false, t["ok"]);
        Assert.Equal("SignInRequired", t["code"]);
        Assert.Equal(false, t["signedIn"]);
    }

    [Fact]
    public void Job16_GameCenterFailsOffIOS()
    {
        // funcFailed is set before Authenticate so the reason reaches Lua; the auth callback still
        // receives false.
        var t = LuaTable(@"local t = {}
            Online.GameCenterLogin.funcFailed = function(r) t.reason = r end
            Online.GameCenterLogin.Generate()
            Online.GameCenterLogin.Authenticate(function(ok) t.auth = ok end)
            return t");
        Assert.Equal("GameCenter authentication is only available for iOS", t["reason"]);
        Assert.Equal(false, t["auth"]);
    }

    [Fact]
    public void Job17_LineLoginResultsInStatics()
    {
        // Pre-setting both statics to 99 shows init resets them to 0; login then leaves 12 and
        // IsAuthValid leaves -1.
        var t = LuaTable(@"LINEGameSDK.LoginError = 99 LINEGameSDK.Valid = 99
            LINEGameSDK.init()
            local t = {err0 = LINEGameSDK.LoginError, valid0 = LINEGameSDK.Valid}
            LINEGameSDK.login()
            t.err = LINEGameSDK.LoginError
            LINEGameSDK.IsAuthValid()
            t.valid = LINEGameSDK.Valid
            LINEGameSDK.DeleteAuthInfo()
            return t");
        Assert.Equal(0L, t["err0"]);
        Assert.Equal(0L, t["valid0"]);
        Assert.Equal(12L, t["err"]);
        Assert.Equal(-1L, t["valid"]);
        // Pausing then resuming the component writes output containing onPause and onResume.
        var go = new GameObject("LINEGameSDK").AddComponent<LINEGameSDK>().gameObject;
        var o = Out(() => { go.SendMessage("OnApplicationPause", true); go.SendMessage("OnApplicationPause", false); });
        Assert.Contains("onPause", o);
        Assert.Contains("onResume", o);
    }

    /// <summary>LINE's login answer (set up by init) maps each outcome to LoginError; only a web login stores a token.</summary>
    [Theory]
    [InlineData(Error.ErrorCode.ACCESS_DENIED, 17)]
    [InlineData(Error.ErrorCode.PERMISSION_REQUIRED, 21)]
    [InlineData((Error.ErrorCode)9, 57)]
    public void Job17_LoginOutcomes(Error.ErrorCode code, int expected)
    {
        // init sets up the handler OnLoginResult calls; each error code gets its own LoginError:
        // ACCESS_DENIED 17, PERMISSION_REQUIRED 21, value 9 gives 57.
        Lua("LINEGameSDK.init()");
        LGCoreLiteAPI.OnLoginResult(LGCLoginState.Error, null, new Error(code, "no"));
        Assert.Equal(expected, LINEGameSDK.LoginError);
        // A success with an Auth sets LoginError 6 and stores its token.
        LGCoreLiteAPI.OnLoginResult(LGCLoginState.Success, new Auth(), null);
        // A success without auth keeps LoginError 6 and leaves the stored token as it was.
        LGCoreLiteAPI.OnLoginResult(LGCLoginState.Success, null, null);
        Assert.Equal(6, LINEGameSDK.LoginError);
        Assert.Equal("web-token", LINEGameSDK.playerUserAccesToken);
    }

    [Fact]
    public void Job18_HuaweiCallsAndResultHolders()
    {
        // d is passed to startPay and also stored as the pay result map read back below.
        var o = Out(() => Lua(@"local d = System.Collections.Generic.Dictionary_2_string_string()
            d:setItem('amount', '1.00')
            HuaweiGameSDK.init()
            HuaweiGameSDK.checkUpdate()
            HuaweiGameSDK.login()
            HuaweiGameSDK.startPay(d)
            HuaweiGameSDK.addPlayerInfo('r1', 'Bob', '3', 'z1')
            HuaweiGameSDK.showFloatWindow()
            local r = HuaweiGameSDK.LoginResult()
            r.rtnCode = 7 r.playerId = 'p1'
            HuaweiGameSDK.loginResult = r
            local p = HuaweiGameSDK.PayResult()
            p.resultMap = d
            HuaweiGameSDK.payResult = p
            local i = HuaweiGameSDK.HuaweiResult()
            i.description = 'ok'
            HuaweiGameSDK.initResult = i
            HuaweiGameSDK.isInitialized = true"));
        // Each SDK call goes through getInstance, so every line shares this prefix.
        const string sdk = "Java com.emagroup.huaweigamesdk.HuaweiGameSDK.getInstance.";
        foreach (var call in new[] { "init(java.util.HashMap)", "checkUpdate()", "login()", "startPay(java.util.HashMap)", "addPlayerInfo(java.util.HashMap)", "showFloatWindow()" })
            Assert.Contains(sdk + call, o);
        // init's one-element list puts CHANNEL_ID with a null value
        Assert.Contains("Java new java.lang.String(\"CHANNEL_ID\")\nJava java.util.HashMap.put(java.lang.String, null)", o.Replace("\r", ""));
        Assert.Contains("Java new java.lang.String(\"amount\")", o);
        // addPlayerInfo's fourth argument becomes the value put under the zoneId key.
        Assert.Contains("Java new java.lang.String(\"zoneId\")\nJava new java.lang.String(\"z1\")", o.Replace("\r", ""));
        // The result holders are plain objects; fields set in Lua read back unchanged through the
        // statics.
        Assert.Equal(7, HuaweiGameSDK.loginResult.rtnCode);
        Assert.Equal("p1", HuaweiGameSDK.loginResult.playerId);
        Assert.Equal("1.00", HuaweiGameSDK.payResult.resultMap["amount"]);
        Assert.Equal("ok", HuaweiGameSDK.initResult.description);
        Assert.True(HuaweiGameSDK.isInitialized);
    }

    [Fact]
    public void Job19_VivoCallsAndJavaCallbacksReachLua()
    {
        LuaTable t = null;
        // Handlers are assigned before any call so the callbacks invoked after the chunk find
        // them.
        var o = Out(() => t = LuaTable(@"local t = {}
            VivoSDK.OnVivoAccountLogin = function(u, id, tok) t.login = u .. '/' .. id .. '/' .. tok end
            VivoSDK.OnVivoPayResult = function(n, ok, e) t.pay = n t.paid = ok end
            VivoSDK.OnExitConfirm = function() t.exit = true end
            VivoSDK.initSdk()
            VivoSDK.login()
            VivoSDK.pay('Gems', '100 gems', '1.00', 'sig', 'tx1', 'uid1')
            VivoSDK.exit()
            return t"));
        const string sdk = "Java com.vivo.unionsdk.open.VivoUnionSDK.";
        // The boolean argument prints in C# form, False.
        Assert.Contains(sdk + "initSdk(" + Activity + ", \"YOUR_VIVO_APP_ID\", False)", o);
        Assert.Contains(sdk + "registerAccountCallback(" + Activity + ", com.vivo.unionsdk.open.VivoAccountCallback)", o);
        Assert.Contains(sdk + "login(" + Activity + ")", o);
        // The app id sits between the signature and the transaction id in VivoPayInfo's arguments.
        Assert.Contains("Java new com.vivo.unionsdk.open.VivoPayInfo(\"Gems\", \"100 gems\", \"1.00\", \"sig\", \"YOUR_VIVO_APP_ID\", \"tx1\", \"uid1\")", o);
        Assert.Contains(sdk + "pay(" + Activity + ", com.vivo.unionsdk.open.VivoPayInfo, com.vivo.unionsdk.open.VivoPayCallback)", o);
        Assert.Contains(sdk + "exit(" + Activity + ", com.vivo.unionsdk.open.VivoExitCallback)", o);

        // Each Invoke names the Java callback method and its arguments; the answers reach the Lua
        // handlers set above, and the pay handler ignores its third argument.
        new VivoSDK.VivoAccountCallback().Invoke("onVivoAccountLogin", new object[] { "bob", "o1", "k1" });
        new VivoSDK.VivoPayCallback().Invoke("onVivoPayResult", new object[] { "tx1", true, "0" });
        new VivoSDK.VivoExitCallback().Invoke("onExitConfirm", new object[0]);
        Assert.Equal("bob/o1/k1", t["login"]);
        Assert.Equal("tx1", t["pay"]);
        Assert.Equal(true, t["paid"]);
        Assert.Equal(true, t["exit"]);
    }

    /// <summary>An SDK answer with no handler set is dropped, not thrown back at Java or the native plugin.</summary>
    [Fact]
    public void UnsetHandlersDropAnswers()
    {
        // Passes by not throwing: the two Vivo handlers are cleared, and this UCCallbackMessage
        // has no callbacks bound.
        Lua("VivoSDK.OnVivoAccountLoginCancel = nil VivoSDK.OnExitCancel = nil");
        new VivoSDK.VivoAccountCallback().Invoke("onVivoAccountLoginCancel", new object[0]);
        new VivoSDK.VivoExitCallback().Invoke("onExitCancel", new object[0]);
        var uc = new GameObject("UCCallbackMessage").AddComponent<UCCallbackMessage>();
        uc.onLoginSucc("x");
        uc.onExitSucc();
        uc.onPayUserExit("x");
        uc.onExecuteFailed("x");
    }

    [Fact]
    public void Job20_UCSdkCallsAndCallbackMessages()
    {
        // Named for the component so SendMessage finds it; bind fills the component's callback
        // fields from Lua after the chunk returns.
        var go = new GameObject("UCCallbackMessage");
        var msg = go.AddComponent<UCCallbackMessage>();
        var t = LuaTable(@"local t = {}
            local d = System.Collections.Generic.Dictionary_2_string_System_Object()
            d:setItem('gameId', 5)
            UCGameSdk.initSDK(d) UCGameSdk.login() UCGameSdk.submitRoleData(d) UCGameSdk.pay(d)
            UCGameSdk.showPage(d) UCGameSdk.logout() UCGameSdk.exitSDK() UCGameSdk.log('x')
            local p = GameParamInfo()
            p.GameId = 5 p.EnablePayHistory = true p.Orientation = 1
            t.param = p
            t.bind = function(m)
                m.LoginCallback = function(s) t.login = s end
                m.PayCallback = function(s) t.pay = s end
                m.LoginExitCallback = function(s) t.exit = (s == nil) end
                m.PayExitCallback = function(s) t.payExit = s end
            end
            return t");
        ((LuaFunction)t["bind"]).call(msg);
        // onLoginFailed reaches LoginCallback and onExecuteSucc reaches PayCallback with their
        // messages; onExitCanceled calls LoginExitCallback with nil, so its "1" is not passed and
        // t.exit is true.
        go.SendMessage("onLoginFailed", "login failed");
        go.SendMessage("onExecuteSucc", "paid");
        go.SendMessage("onExitCanceled", "1");
        go.SendMessage("onPayUserExit", "left");
        Assert.Equal("login failed", t["login"]);
        Assert.Equal("paid", t["pay"]);
        Assert.Equal(true, t["exit"]);
        Assert.Equal("left", t["payExit"]);
        // Orientation is an enum set from 1 in Lua, so it is compared through an int cast.
        var p = (GameParamInfo)t["param"];
        Assert.Equal(5, p.GameId);
        Assert.True(p.EnablePayHistory);
        Assert.Equal(1, (int)p.Orientation);
    }

    [Fact]
    public void Job21_AdsEventReachesAndroidAdSdk()
    {
        // A dictionary argument becomes a java.util.HashMap in the call line; nil becomes null.
        var o = Out(() => Lua(@"local d = System.Collections.Generic.Dictionary_2_string_string()
            d:setItem('level', '3')
            AdsEventLogger.logEvent('level_up', d, AdsEventLogger.Facebook)
            AdsEventLogger.logEvent('open', nil, AdsEventLogger.Appsflyer)"));
        const string ad = "Java com.emagroup.openadsdk.OpenAdSdk.getInstance.adEvent(" + Activity + ", java.lang.String, ";
        Assert.Contains("Java new java.lang.String(\"level_up\")", o);
        Assert.Contains("Java new java.lang.String(\"level\")", o);
        Assert.Contains(ad + "java.util.HashMap)", o);
        Assert.Contains(ad + "null)", o);
    }

    [Fact]
    public void Job22_KochavaFromLua()
    {
        LuaTable t = null;
        // SendEvent takes an Event, a name, or a name and value; three numbers match no overload,
        // so pcall returns SLua's error text as e. Config pairs print in KeyValuePair form, "[key,
        // value]".
        var o = Out(() => t = LuaTable(@"local C = Kochava.Tracker.Config
            C.SetAppGuid('kochava-guid') C.SetLogLevel(1) C.SetCustomKeyValuePair('k', 'v')
            Kochava.Tracker.Initialize()
            Kochava.Tracker.SetAttributionHandler(function(a) end)
            Kochava.Tracker.SendEvent(Kochava.Event(Kochava.EventType.Purchase))
            Kochava.Tracker.SendEvent('Opened')
            Kochava.Tracker.SendEvent('Level', '3')
            local ok, e = pcall(Kochava.Tracker.SendEvent, 1, 2, 3)
            return {id = Kochava.Tracker.GetDeviceId(), bad = e}"));
        Assert.Contains("[AppGuid, kochava-guid]", o);
        Assert.Contains("Kochava event: Purchase", o);
        Assert.Contains("Kochava event: Opened", o);
        Assert.Contains("Kochava event: Level 3", o);
        Assert.False(string.IsNullOrEmpty((string)t["id"]));
        Assert.Contains("No matched override function to call", (string)t["bad"]);
    }

    [Fact]
    public void Job23_PermissionCheckAndDialog()
    {
        object ok = null;
        // CheckPermissions asks the activity and returns false here; ShowPermissionDialog builds
        // the dialog from the message and both button labels.
        var o = Out(() => ok = Lua("local ok = EggPermission.CheckPermissions() EggPermission.ShowPermissionDialog('Need storage', 'Settings', 'Quit') return ok"));
        const string b = "Java android/app/AlertDialog$Builder.";
        Assert.Equal(false, ok);
        Assert.Contains("Java " + Activity + ".checkPermissions()", o);
        Assert.Contains("Java new android/app/AlertDialog$Builder(" + Activity + ")", o);
        Assert.Contains(b + "setMessage(\"Need storage\")", o);
        Assert.Contains(b + "setPositiveButton(\"Settings\", android.content.DialogInterface$OnClickListener)", o);
        Assert.Contains(b + "setNegativeButton(\"Quit\", android.content.DialogInterface$OnClickListener)", o);
        Assert.Contains(b + "create.show()", o);
    }

    /// <summary>The dialog's buttons: OK opens the settings, closing them without the permission shows the dialog again; Close quits.</summary>
    [Fact]
    public void Job23_PermissionDialogButtons()
    {
        // Creates a non-public nested listener by reflection and sets message, okStr and closeStr
        // where the type has that field; ?. skips a missing one.
        AndroidJavaProxy Listener(string name)
        {
            var type = typeof(EggPermission).GetNestedType(name, BindingFlags.NonPublic);
            var l = (AndroidJavaProxy)Activator.CreateInstance(type);
            foreach (var (f, v) in new[] { ("message", "Need storage"), ("okStr", "Settings"), ("closeStr", "Quit") })
                type.GetField(f)?.SetValue(l, v);
            return l;
        }
        // -1 and -2 are Android's positive and negative button values for onClick; OK opens the
        // settings with a callback.
        var o = Out(() => Listener("PositiveButtonListner").Invoke("onClick", new object[] { null, -1 }));
        Assert.Contains("Java " + Activity + ".ShowSettings(com.quabefen.eggpermission.EggPermissionSettingCallback)", o);
        // Closing the settings without the permission builds the dialog again with the stored
        // message.
        o = Out(() => Listener("SettingCloseListner").Invoke("onCloseDialog", new object[0]));
        Assert.Contains("Java android/app/AlertDialog$Builder.setMessage(\"Need storage\")", o);
        var probe = new GameObject("probe").AddComponent<QuitProbe>();
        // Close quits the application, which QuitProbe records.
        Listener("NegativeButtonListner").Invoke("onClick", new object[] { null, -2 });
        Assert.True(probe.quit);
    }

    [Fact]
    public void Job24_PickedImagePathReachesLuaCallback()
    {
        // Named ImageUploader so the SendMessage below reaches the component; Do launches the
        // picker and keeps the Lua callback.
        var go = new GameObject("ImageUploader");
        var uploader = go.AddComponent<ImageUploader>();
        var t = LuaTable("local t = {} t.run = function(u) u:Do(function(p) t.path = p end) end return t");
        var o = Out(() => ((LuaFunction)t["run"]).call(uploader));
        Assert.Contains("Java com.quabefen.gallerypicker.MainActivity.launch(" + Activity + ")", o);
        // The picked path reaches the kept callback unchanged.
        go.SendMessage("ReceiveUploadedImage", "/sdcard/DCIM/a.png");
        Assert.Equal("/sdcard/DCIM/a.png", t["path"]);
    }

    [Fact]
    public void Job25_PushRegistrationStored()
    {
        // Initialize fills providerName with "local" and a non-empty registrationId.
        var t = LuaTable("UTNotiManager.Initialize() return {p = UTNotiManager.providerName, id = UTNotiManager.registrationId}");
        Assert.Equal("local", t["p"]);
        Assert.False(string.IsNullOrEmpty((string)t["id"]));
    }

    [Fact]
    public void Job26_InAppBrowserAndBridgeEvents()
    {
        // run binds both listeners before OpenURL; by the time it returns both events have fired,
        // so the URL and the close flag are set.
        var bridge = new GameObject("InAppBrowserBridge").AddComponent<InAppBrowserBridge>();
        var t = LuaTable(@"local t = {}
            t.run = function(b)
                b.onBrowserFinishedLoading:AddListener(function(u) t.loaded = u end)
                b.onBrowserClosed:AddListener(function() t.closed = true end)
                InAppBrowser.OpenURL('https://example.com/', DisplayOptions())
                t.open = InAppBrowser.IsInAppBrowserOpened()
                InAppBrowser.ExecuteJS('go()')
                InAppBrowser.CloseBrowser()
                t.after = InAppBrowser.IsInAppBrowserOpened()
                t.loading = b.onBrowserFinishedLoading
                b.onJSCallback = b.onBrowserFinishedLoading
            end
            return t");
        ((LuaFunction)t["run"]).call(bridge);
        Assert.Equal(true, t["open"]);
        Assert.Equal(false, t["after"]);
        Assert.Equal("https://example.com/", t["loaded"]);
        Assert.Equal(true, t["closed"]);
        // ExecuteJS keeps the script text, readable through InAppBrowser.Script.
        Assert.Equal("go()", InAppBrowser.Script);
        // A UnityEvent handed to Lua and back stays the same instance, and assigning it to
        // onJSCallback from Lua stores that instance.
        Assert.Same(bridge.onBrowserFinishedLoading, t["loading"]);
        Assert.Same(bridge.onBrowserFinishedLoading, bridge.onJSCallback);
    }
}
