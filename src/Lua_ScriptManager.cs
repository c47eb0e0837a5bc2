/// <summary>
/// Exposes ScriptManager to Lua through SLua. Each static wrapper reads its arguments from the Lua
/// stack by position, calls the matching static ScriptManager member, pushes true followed by the
/// result, and returns 2 as the count of pushed values. Any exception is caught and passed to
/// SLua.LuaObject.error so it does not escape into the native caller. reg builds the
/// "ScriptManager" type table, adds the members, and then attaches the metatable with the
/// constructor.
/// </summary>
public class Lua_ScriptManager : SLua.LuaObject {
    public Lua_ScriptManager () { }
    [LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
    public static int constructor (System.IntPtr l) {
        try {
            ScriptManager o;
            o = new ScriptManager ();
            // The leading true marks success to the Lua side, and the return value of 2 counts it
            // plus the new object.
            SLua.LuaObject.pushValue (l, true);
            SLua.LuaObject.pushValue (l, o);
            return 2;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error (l, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
    public static int Initialize_s (System.IntPtr l) {
        try {
            System.Byte[] a1;
            // Lua argument 1 must convert to a byte array and argument 2 to a bool. A failed check
            // throws, which ends in the catch below.
            SLua.LuaObject.checkArray<System.Byte> (l, 1, out a1);
            System.Boolean a2;
            SLua.LuaObject.checkType (l, 2, out a2);
            System.Boolean ret = ScriptManager.Initialize (a1, a2);
            SLua.LuaObject.pushValue (l, true);
            SLua.LuaObject.pushValue (l, ret);
            return 2;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error (l, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
    public static int AddScript_s (System.IntPtr l) {
        try {
            System.String a1;
            SLua.LuaObject.checkType (l, 1, out a1);
            System.Byte[] a2;
            SLua.LuaObject.checkArray<System.Byte> (l, 2, out a2);
            System.Boolean ret = ScriptManager.AddScript (a1, a2);
            SLua.LuaObject.pushValue (l, true);
            SLua.LuaObject.pushValue (l, ret);
            return 2;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error (l, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
    public static int GetScript_s (System.IntPtr l) {
        try {
            System.String a1;
            // The script name comes from Lua argument 1, and the byte array that GetScript returns
            // is pushed back as given.
            SLua.LuaObject.checkType (l, 1, out a1);
            System.Byte[] ret = ScriptManager.GetScript (a1);
            SLua.LuaObject.pushValue (l, true);
            SLua.LuaObject.pushValue (l, ret);
            return 2;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error (l, e);
        }
    }
    [LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
    public static int get_UseLocal (System.IntPtr l) {
        try {
            SLua.LuaObject.pushValue (l, true);
            SLua.LuaObject.pushValue (l, ScriptManager.UseLocal);
            return 2;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error (l, e);
        }
    }
    public static void reg (System.IntPtr l) {
        SLua.LuaObject.getTypeTable (l, "ScriptManager");
        SLua.LuaObject.addMember (l, Initialize_s);
        SLua.LuaObject.addMember (l, AddScript_s);
        SLua.LuaObject.addMember (l, GetScript_s);
        // UseLocal gets a getter and a null setter, so Lua can only read it.
        SLua.LuaObject.addMember (l, "UseLocal", get_UseLocal, null, false);
        // This runs last, after every member has been added to the table opened by getTypeTable.
        SLua.LuaObject.createTypeMetatable (l, constructor, typeof (ScriptManager));
    }
}
