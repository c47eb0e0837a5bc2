/*
 * Lets Lua drive a UCCallbackMessage component through SLua. Each event handler, from onInitSucc
 * to onShowPageResult, is exposed as an instance method. Its wrapper takes the component from
 * stack slot 1 and, when the handler has a parameter, a string code or message from slot 2. It
 * then calls the handler and pushes true. The four callback properties can only be written from
 * Lua. Scripts can hand in Action<string> handlers that the component later invokes from these
 * same event methods, but cannot read them back. An exception becomes a Lua error through error.
 */
using System;
using SLua;
using LuaInterface;

public class Lua_UCCallbackMessage : LuaObject
{
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int onInitSucc(IntPtr l)
    {
        try
        {
            // This runs the component's own handler directly, so calling it from Lua has the same
            // effect as the event itself. Here that effect is only a log line.
            UCCallbackMessage self = (UCCallbackMessage)checkSelf(l);
            self.onInitSucc();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int onInitFailed(IntPtr l)
    {
        try
        {
            UCCallbackMessage self = (UCCallbackMessage)checkSelf(l);
            string code;
            // The failure code comes as a string at slot 2, after the component at slot 1.
            checkType(l, 2, out code);
            self.onInitFailed(code);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int onLoginSucc(IntPtr l)
    {
        try
        {
            UCCallbackMessage self = (UCCallbackMessage)checkSelf(l);
            string msg;
            // onLoginSucc and onLoginFailed both pass msg on to LoginCallback. A call to either
            // from Lua therefore reaches the same handler, and only the message tells the two
            // apart.
            checkType(l, 2, out msg);
            self.onLoginSucc(msg);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int onLoginFailed(IntPtr l)
    {
        try
        {
            UCCallbackMessage self = (UCCallbackMessage)checkSelf(l);
            string msg;
            checkType(l, 2, out msg);
            // Reaches LoginCallback exactly like onLoginSucc does.
            self.onLoginFailed(msg);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int onLogoutSucc(IntPtr l)
    {
        try
        {
            UCCallbackMessage self = (UCCallbackMessage)checkSelf(l);
            // Takes no argument beyond the component, so only slot 1 is read.
            self.onLogoutSucc();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int onLogoutFailed(IntPtr l)
    {
        try
        {
            UCCallbackMessage self = (UCCallbackMessage)checkSelf(l);
            string code;
            checkType(l, 2, out code);
            self.onLogoutFailed(code);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int onExitSucc(IntPtr l)
    {
        try
        {
            UCCallbackMessage self = (UCCallbackMessage)checkSelf(l);
            // onExitSucc and onExitCanceled both call LoginExitCallback with null. The code read
            // in onExitCanceled is not passed on to that callback.
            self.onExitSucc();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int onExitCanceled(IntPtr l)
    {
        try
        {
            UCCallbackMessage self = (UCCallbackMessage)checkSelf(l);
            string code;
            checkType(l, 2, out code);
            self.onExitCanceled(code);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int onCreateOrderSucc(IntPtr l)
    {
        try
        {
            UCCallbackMessage self = (UCCallbackMessage)checkSelf(l);
            string msg;
            checkType(l, 2, out msg);
            self.onCreateOrderSucc(msg);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int onPayUserExit(IntPtr l)
    {
        try
        {
            UCCallbackMessage self = (UCCallbackMessage)checkSelf(l);
            string msg;
            checkType(l, 2, out msg);
            // Sends msg to PayExitCallback. onExecuteSucc and onExecuteFailed below send theirs to
            // PayCallback instead.
            self.onPayUserExit(msg);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int onExecuteSucc(IntPtr l)
    {
        try
        {
            UCCallbackMessage self = (UCCallbackMessage)checkSelf(l);
            string msg;
            checkType(l, 2, out msg);
            // onExecuteSucc and onExecuteFailed share PayCallback, so the handler gets the message
            // without a separate success flag.
            self.onExecuteSucc(msg);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int onExecuteFailed(IntPtr l)
    {
        try
        {
            UCCallbackMessage self = (UCCallbackMessage)checkSelf(l);
            string msg;
            checkType(l, 2, out msg);
            self.onExecuteFailed(msg);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int onShowPageResult(IntPtr l)
    {
        try
        {
            UCCallbackMessage self = (UCCallbackMessage)checkSelf(l);
            string msg;
            checkType(l, 2, out msg);
            self.onShowPageResult(msg);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int set_LoginCallback(IntPtr l)
    {
        try
        {
            UCCallbackMessage self = (UCCallbackMessage)checkSelf(l);
            Action<string> callback;
            // checkDelegate returns 0 for a plain assignment, and only that case stores the
            // Action<string>. A += or -= from Lua (op 1 or 2) leaves LoginCallback unchanged, yet
            // the call still pushes true.
            int op = LuaDelegation.checkDelegate(l, 2, out callback);
            if (op == 0)
            {
                self.LoginCallback = callback;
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
    public static int set_LoginExitCallback(IntPtr l)
    {
        try
        {
            UCCallbackMessage self = (UCCallbackMessage)checkSelf(l);
            Action<string> callback;
            // Same rule as set_LoginCallback: only op 0 replaces LoginExitCallback, which
            // onExitSucc and onExitCanceled invoke with null.
            int op = LuaDelegation.checkDelegate(l, 2, out callback);
            if (op == 0)
            {
                self.LoginExitCallback = callback;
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
    public static int set_PayCallback(IntPtr l)
    {
        try
        {
            UCCallbackMessage self = (UCCallbackMessage)checkSelf(l);
            Action<string> callback;
            // Only op 0 replaces PayCallback, the handler that onExecuteSucc and onExecuteFailed
            // both call with the message.
            int op = LuaDelegation.checkDelegate(l, 2, out callback);
            if (op == 0)
            {
                self.PayCallback = callback;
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
    public static int set_PayExitCallback(IntPtr l)
    {
        try
        {
            UCCallbackMessage self = (UCCallbackMessage)checkSelf(l);
            Action<string> callback;
            // Only op 0 replaces PayExitCallback, which onPayUserExit calls.
            int op = LuaDelegation.checkDelegate(l, 2, out callback);
            if (op == 0)
            {
                self.PayExitCallback = callback;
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
        getTypeTable(l, "UCCallbackMessage");
        // These names lack the _s suffix used for the static functions in Lua_UCGameSdk, and each
        // wrapper reads self from slot 1. Lua therefore calls them on a component instance.
        addMember(l, onInitSucc);
        addMember(l, onInitFailed);
        addMember(l, onLoginSucc);
        addMember(l, onLoginFailed);
        addMember(l, onLogoutSucc);
        addMember(l, onLogoutFailed);
        addMember(l, onExitSucc);
        addMember(l, onExitCanceled);
        addMember(l, onCreateOrderSucc);
        addMember(l, onPayUserExit);
        addMember(l, onExecuteSucc);
        addMember(l, onExecuteFailed);
        addMember(l, onShowPageResult);
        // Each callback gets a null getter and a set_ wrapper, flagged true as an instance
        // property.
        addMember(l, "LoginCallback", null, set_LoginCallback, true);
        addMember(l, "LoginExitCallback", null, set_LoginExitCallback, true);
        addMember(l, "PayCallback", null, set_PayCallback, true);
        addMember(l, "PayExitCallback", null, set_PayExitCallback, true);
        // No constructor is passed, so Lua works on an existing component rather than creating
        // one. MonoBehaviour is registered as the base type.
        createTypeMetatable(l, null, typeof(UCCallbackMessage), typeof(UnityEngine.MonoBehaviour));
    }
}
