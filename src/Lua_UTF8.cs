/*
 * Binds UTF8 to Lua with a constructor and static encoding helpers. GetBytes_s and GetByteCount_s
 * read a string from slot 1 and push the byte array or the count after the success flag.
 * GetString_s picks which UTF8.GetString to call from the number of arguments it receives.
 */
using System;
using SLua;
using LuaInterface;

public class Lua_UTF8 : LuaObject
{
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int constructor(IntPtr l)
    {
        try
        {
            UTF8 instance = new UTF8();
            pushValue(l, true);
            pushValue(l, (object)instance);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int GetBytes_s(IntPtr l)
    {
        try
        {
            string text;
            checkType(l, 1, out text);
            byte[] bytes = UTF8.GetBytes(text);
            pushValue(l, true);
            // The cast makes pushValue use its Array overload for the byte[].
            pushValue(l, (Array)bytes);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int GetByteCount_s(IntPtr l)
    {
        try
        {
            string text;
            checkType(l, 1, out text);
            int count = UTF8.GetByteCount(text);
            pushValue(l, true);
            pushValue(l, count);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int GetString_s(IntPtr l)
    {
        try
        {
            // lua_gettop gives the argument count, since a static call has no self. GetString(b)
            // arrives with 1 and decodes the whole array, while GetString(b, 0, 4) arrives with 3
            // and passes the index and count on.
            int argc = LuaInterface.LuaDLL.lua_gettop(l);
            switch (argc)
            {
                case 1:
                    {
                        byte[] bytes;
                        checkArray<byte>(l, 1, out bytes);
                        string text = UTF8.GetString(bytes);
                        pushValue(l, true);
                        pushValue(l, text);
                        return 2;
                    }
                case 3:
                    {
                        byte[] bytes;
                        checkArray<byte>(l, 1, out bytes);
                        int index;
                        checkType(l, 2, out index);
                        int count;
                        checkType(l, 3, out count);
                        string text = UTF8.GetString(bytes, index, count);
                        pushValue(l, true);
                        pushValue(l, text);
                        return 2;
                    }
            }
            // Any other count, such as 2, raises no error. The call returns false followed by a
            // message string, so a Lua caller has to check the first result.
            pushValue(l, false);
            LuaInterface.LuaDLL.lua_pushstring(l, "No matched override function to call");
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    public static void reg(IntPtr l)
    {
        getTypeTable(l, "UTF8");
        addMember(l, GetBytes_s);
        addMember(l, GetByteCount_s);
        addMember(l, GetString_s);
        // Passing constructor lets Lua create UTF8 instances. No base type is given.
        createTypeMetatable(l, constructor, typeof(UTF8));
    }
}
