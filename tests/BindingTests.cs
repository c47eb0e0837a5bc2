using System;
using SLua;
using Xunit;

public class BindingTests : JobTest
{
    [Fact]
    public void Job31_LuaSvrRegistersBindCustomsWholeList()
    {
        // BindCustom's list must hold 44 entries, and the Lua list below names the same 44 types,
        // so a new binding means changing both the count and the names.
        Assert.Equal(44, BindCustom.GetBindList().Length);
        // Each dotted name is walked down from _G one part at a time. Because of `t and t[part]`,
        // a missing outer table makes the whole name nil instead of raising an error. Each missing
        // name is appended with a trailing space, so an empty result means every name resolved.
        var missing = Lua(@"
            local names = { 'Kochava.Tracker', 'Kochava.Tracker.Config', 'Kochava.EventType', 'Kochava.Event', 'DisplayOptions',
                'InAppBrowser', 'InAppBrowserBridge', 'AES', 'AccountManager', 'AdsEventLogger', 'AppLoader', 'ByteBufferStream',
                'EggPermission', 'GPGSWrapper', 'Http', 'HttpHandler', 'LuaLogHandler', 'GameParamInfo', 'UCCallbackMessage',
                'UCGameSdk', 'HuaweiGameSDK', 'HuaweiGameSDK.HuaweiResult', 'HuaweiGameSDK.LoginResult', 'HuaweiGameSDK.PayResult',
                'LINEGameSDK', 'VivoSDK', 'TermArgument', 'eTermArgumentType', 'TermTranslator', 'ListViewEvent', 'Gender',
                'System.Collections.Generic.Dictionary_2_string_string', 'System.Collections.Generic.Dictionary_2_string_System_Object',
                'System.DateTime', 'UTF8', 'ScriptManager', 'System.IO.Stream', 'System.IO.MemoryStream', 'ZOutputStream',
                'UnityEngine.UI.Extensions.ScrollRectSnap', 'UnityEngine.UI.Extensions.ScrollRectSnapEndHandler', 'UTNotiManager',
                'UnityEngine.Networking.UnityWebRequest', 'Online.GameCenterLogin' }
            local missing = ''
            for _, name in ipairs(names) do
                local t = _G
                for part in name:gmatch('[^.]+') do t = t and t[part] end
                if t == nil then missing = missing .. name .. ' ' end
            end
            return missing");
        Assert.Equal("", missing);
    }

    [Fact]
    public void Wrappers_FailuresBecomeLuaErrorsWithTheirMessage()
    {
        // err runs the call under pcall and gives back the error text, or the marker 'no error'
        // when the call succeeded. That lets each assert tell a failed call from a successful one.
        var t = LuaTable(@"
            local function err(f) local ok, e = pcall(f) return not ok and tostring(e) or 'no error' end
            return {
                badArgument = err(function() UTF8.GetByteCount({}) end),
                noOverload = err(function() Kochava.Tracker.SendEvent() end),
                readOnly = err(function() ScriptManager.UseLocal = true end),
                notInstance = err(function() ByteBufferStream.Read(nil, 0, 1) end),
                noConstructor = err(function() AppLoader() end),
                thrown = err(function() ScriptManager.GetScript('x'):Something() end),
            }");
        // A table passed where UTF8.GetByteCount takes a string must yield an error that names the
        // expected String type.
        Assert.Contains("String", (string)t["badArgument"]);
        Assert.Contains("No matched override function to call", (string)t["noOverload"]);
        Assert.Contains("read-only", (string)t["readOnly"]);
        // Only checks that an error is raised, not its wording; the same goes for the thrown case
        // below.
        Assert.NotEqual("no error", t["notInstance"]);
        Assert.Contains("constructor", (string)t["noConstructor"]);
        Assert.NotEqual("no error", t["thrown"]);
    }
}
