/*
 * Checks ScriptManager's script table and the Lua helpers AES, ResourcePacker, ZOutputStream, UTF8
 * and StringFormat. Job5 builds its own LuaSvr with ScriptManager.GetScript as the loader, so
 * require reads from the package; the rest run chunks through JobTest.Lua.
 */
using System;
using System.Text;
using Shared;
using SLua;
using Xunit;

public class ScriptTests : JobTest
{
    [Fact]
    public void Job5_ScriptPackageFeedsRequireAndLua()
    {
        // require('Lib.Util') finds the entry stored as "Lib/Util"; the second argument true is
        // what UseLocal reads back.
        ScriptManager.Initialize(LocalServer.Package(
            ("Main", "local util = require('Lib.Util') return { v = util.v, src = UTF8.GetString(ScriptManager.GetScript('Lib/Util')), local_ = ScriptManager.UseLocal }"),
            ("Lib/Util", "return { v = 42 }")), true);
        _ = typeof(BindCustom).Assembly;
        // As in JobTest.Lua but with this loader, so every chunk name, "Main" included, resolves
        // through the package.
        LuaState.loaderDelegate = ScriptManager.GetScript;
        var svr = new LuaSvr();
        LuaTable main = null;
        svr.init(null, () => main = (LuaTable)svr.start("Main"));

        Assert.Equal(42L, main["v"]);
        Assert.Equal("return { v = 42 }", main["src"]);
        Assert.Equal(true, main["local_"]);
        Lua("ScriptManager.AddScript('Added', UTF8.GetBytes('x'))");
        Assert.Equal("x", Encoding.UTF8.GetString(ScriptManager.GetScript("Added")));
    }

    [Fact]
    public void ScriptManager_DuplicatesAndUnknownNames()
    {
        ScriptManager.Initialize(LocalServer.Package(("A", "1")), false);
        // A package naming "B" twice throws, and the table loaded from the "A" package stays.
        Assert.ThrowsAny<ArgumentException>(() => ScriptManager.Initialize(LocalServer.Package(("B", "2"), ("B", "3")), true));
        Assert.NotNull(ScriptManager.GetScript("A")); // the old table stays when a package fails
        Assert.Null(ScriptManager.GetScript("B"));
        // Re-adding "A" fails as a duplicate-key add, surfacing through Lua.
        var e = Assert.ThrowsAny<Exception>(() => Lua("ScriptManager.AddScript('A', UTF8.GetBytes('again'))"));
        Assert.Contains("same key", e.Message);
    }

    [Fact]
    public void Job8_AesEncryptDecryptFromLua()
    {
        // 11 bytes of text pad to one 16-byte block, and n = 16 shows the output holds nothing
        // else; a 5-character key throws.
        var t = LuaTable(@"
            local key = '0123456789abcdef0123456789abcdef'
            local enc = AES.Encrypt(key, UTF8.GetBytes('secret text'))
            return { n = #enc, back = UTF8.GetString(AES.Decrypt(key, enc)) }");
        Assert.Equal(16L, t["n"]);
        Assert.Equal("secret text", t["back"]);
        Assert.ThrowsAny<Exception>(() => Lua("AES.Encrypt('short', UTF8.GetBytes('x'))"));
    }

    [Fact]
    public void Job9_ResourcePackerRoundTripsWithAFreshIv()
    {
        var data = Encoding.UTF8.GetBytes(new string('z', 5000) + "end");
        // Two packs of one input differ by a fresh IV; the first int32 is 16, and 5003 mostly-'z'
        // bytes packing under 200 shows compression happens.
        var a = ResourcePacker.Pack(data);
        var b = ResourcePacker.Pack(data);
        Assert.NotEqual(a, b);
        Assert.Equal(16, BitConverter.ToInt32(a, 0));
        Assert.True(a.Length < 200);
        Assert.Equal(data, ResourcePacker.Unpack(a));
        Assert.Equal(data, ResourcePacker.Unpack(b));
    }

    [Fact]
    public void Job10_ZOutputStreamDeflatesAndInflatesFromLua()
    {
        // With a level ZOutputStream deflates; without one it inflates, so writing the deflated
        // bytes into plain restores the 900-byte text.
        var t = LuaTable(@"
            local text = string.rep('lua zlib ', 100)
            local packed = System.IO.MemoryStream()
            local z = ZOutputStream(packed, 9)
            z:Write(UTF8.GetBytes(text), 0, #text)
            z:Close()
            local bytes = packed:ToArray()
            local plain = System.IO.MemoryStream()
            local u = ZOutputStream(plain)
            u:Write(bytes, 0, #bytes)
            u:Close()
            return { packed = #bytes, same = UTF8.GetString(plain:ToArray()) == text }");
        Assert.True((long)t["packed"] < 100);
        Assert.Equal(true, t["same"]);
    }

    [Fact]
    public void Job11_Utf8FromLua()
    {
        // Each Hangul syllable is 3 UTF-8 bytes, so 6 + 3 = 9; bytes 3..6 are "나" plus "a".
        var t = LuaTable(@"
            local b = UTF8.GetBytes('가나abc')
            return { n = UTF8.GetByteCount('가나abc'), len = #b, all = UTF8.GetString(b), part = UTF8.GetString(b, 3, 4) }");
        Assert.Equal(9L, t["n"]);
        Assert.Equal(9L, t["len"]);
        Assert.Equal("가나abc", t["all"]);
        Assert.Equal("나a", t["part"]);
    }

    [Fact]
    public void Job29_DateTimeNowAndStringFormatFromLua()
    {
        var t = LuaTable("return { year = System.DateTime.Now:StringFormat('yyyy') }");
        Assert.Equal(DateTime.Now.Year.ToString(), t["year"]);
    }
}
