/*
 * Exposes TermTranslator to Lua through SLua. Each wrapper reads the instance from stack slot 1
 * and its arguments from the later slots, then calls into TermTranslator. It pushes a true success
 * flag before any result and returns how many values it left on the stack. Any exception is turned
 * into a Lua error by error. reg publishes the methods, the Key and Arguments properties and two
 * static delegate hooks. An assignment from Lua to a hook sets, adds or removes a handler that
 * every TermTranslator shares.
 */
using System;
using SLua;
using LuaInterface;

public class Lua_TermTranslator : LuaObject
{
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int SetTerm(IntPtr l)
    {
        try
        {
            // checkSelf takes the TermTranslator from slot 1, the receiver that a Lua colon call
            // passes, so the real arguments start at slot 2.
            TermTranslator self = (TermTranslator)checkSelf(l);
            string key;
            checkType(l, 2, out key);
            self.SetTerm(key);
            // A void call pushes only the success flag, so 1 is returned as the count of results.
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int SetArguments(IntPtr l)
    {
        try
        {
            TermTranslator self = (TermTranslator)checkSelf(l);
            TermArgument[] args;
            // checkParams collects every value from slot 2 onward, so Lua passes the arguments as
            // separate values. ConvertTerm instead reads one array argument at slot 3.
            checkParams<TermArgument>(l, 2, out args);
            self.SetArguments(args);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int UpdateTerm(IntPtr l)
    {
        try
        {
            TermTranslator self = (TermTranslator)checkSelf(l);
            self.UpdateTerm();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int ConvertTerm(IntPtr l)
    {
        try
        {
            TermTranslator self = (TermTranslator)checkSelf(l);
            string key;
            checkType(l, 2, out key);
            TermArgument[] args;
            checkArray<TermArgument>(l, 3, out args);
            string result = self.ConvertTerm(key, args);
            // The flag goes first and the translated string second, so the count is 2.
            pushValue(l, true);
            pushValue(l, result);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_Key(IntPtr l)
    {
        try
        {
            TermTranslator self = (TermTranslator)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.Key);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int set_Key(IntPtr l)
    {
        try
        {
            TermTranslator self = (TermTranslator)checkSelf(l);
            string key;
            checkType(l, 2, out key);
            self.Key = key;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_Arguments(IntPtr l)
    {
        try
        {
            TermTranslator self = (TermTranslator)checkSelf(l);
            pushValue(l, true);
            // The cast makes pushValue use its Array overload for the TermArgument[].
            pushValue(l, (Array)self.Arguments);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int set_Arguments(IntPtr l)
    {
        try
        {
            TermTranslator self = (TermTranslator)checkSelf(l);
            TermArgument[] args;
            checkArray<TermArgument>(l, 2, out args);
            self.Arguments = args;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int set_GetTerm(IntPtr l)
    {
        try
        {
            Func<string, string> func;
            // checkDelegate reports how Lua assigned the hook, and the switch maps 0, 1 and 2 onto
            // =, += and -=. Any other value leaves GetTerm as it was. GetTerm is static, so the
            // change reaches every TermTranslator.
            int op = LuaDelegation.checkDelegate(l, 2, out func);
            switch (op)
            {
                case 0: TermTranslator.GetTerm = func; break;
                case 1: TermTranslator.GetTerm += func; break;
                case 2: TermTranslator.GetTerm -= func; break;
            }
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int set_GetTermIndex(IntPtr l)
    {
        try
        {
            Func<string, string, string[]> func;
            // Uses the same mapping as set_GetTerm, applied to the static GetTermIndex delegate,
            // whose handlers take two strings and return a string array.
            int op = LuaDelegation.checkDelegate(l, 2, out func);
            switch (op)
            {
                case 0: TermTranslator.GetTermIndex = func; break;
                case 1: TermTranslator.GetTermIndex += func; break;
                case 2: TermTranslator.GetTermIndex -= func; break;
            }
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    public static void reg(IntPtr l)
    {
        getTypeTable(l, "TermTranslator");
        addMember(l, SetTerm);
        addMember(l, SetArguments);
        addMember(l, UpdateTerm);
        addMember(l, ConvertTerm);
        // The true flag registers Key and Arguments as instance properties, each with a getter and
        // a setter.
        addMember(l, "Key", get_Key, set_Key, true);
        addMember(l, "Arguments", get_Arguments, set_Arguments, true);
        // GetTerm and GetTermIndex get a null getter, so Lua can only assign them. They are
        // flagged false because both are static.
        addMember(l, "GetTerm", null, set_GetTerm, false);
        addMember(l, "GetTermIndex", null, set_GetTermIndex, false);
        // No constructor is passed, so Lua cannot create a TermTranslator. MonoBehaviour is
        // registered as its base type.
        createTypeMetatable(l, null, typeof(TermTranslator), typeof(UnityEngine.MonoBehaviour));
    }
}
