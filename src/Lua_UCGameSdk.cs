/*
 * Exposes UCGameSdk's static calls to Lua as functions on the type itself, each marked by the _s
 * suffix. None of them has a self, so arguments start at stack slot 1. The calls that take data
 * read a Lua table converted to Dictionary<string, object>, which UCGameSdk serializes to JSON
 * before passing it on. No call returns a value, so each pushes only true and returns 1. An
 * exception becomes a Lua error through error.
 */
using System;
using System.Collections.Generic;
using SLua;
using LuaInterface;

public class Lua_UCGameSdk : LuaObject
{
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int initSDK_s(IntPtr l)
    {
        try
        {
            Dictionary<string, object> data;
            // The argument at slot 1 must convert to a Dictionary<string, object>. For example, a
            // table with two string keys becomes a two-entry dictionary, which then becomes a
            // two-field JSON object.
            checkType<Dictionary<string, object>>(l, 1, out data);
            UCGameSdk.initSDK(data);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int login_s(IntPtr l)
    {
        try
        {
            // login reads nothing from the stack, so any values Lua passes are ignored.
            UCGameSdk.login();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int logout_s(IntPtr l)
    {
        try
        {
            UCGameSdk.logout();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int submitRoleData_s(IntPtr l)
    {
        try
        {
            Dictionary<string, object> data;
            checkType<Dictionary<string, object>>(l, 1, out data);
            // Reads its table from slot 1 like initSDK_s. On the C# side this JSON is not logged
            // before it is sent.
            UCGameSdk.submitRoleData(data);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int pay_s(IntPtr l)
    {
        try
        {
            Dictionary<string, object> data;
            checkType<Dictionary<string, object>>(l, 1, out data);
            UCGameSdk.pay(data);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int showPage_s(IntPtr l)
    {
        try
        {
            Dictionary<string, object> data;
            checkType<Dictionary<string, object>>(l, 1, out data);
            UCGameSdk.showPage(data);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int exitSDK_s(IntPtr l)
    {
        try
        {
            UCGameSdk.exitSDK();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int log_s(IntPtr l)
    {
        try
        {
            string text;
            checkType(l, 1, out text);
            // The string comes from slot 1.
            UCGameSdk.log(text);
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
        getTypeTable(l, "UCGameSdk");
        addMember(l, initSDK_s);
        addMember(l, login_s);
        addMember(l, logout_s);
        addMember(l, submitRoleData_s);
        addMember(l, pay_s);
        addMember(l, showPage_s);
        addMember(l, exitSDK_s);
        addMember(l, log_s);
        // No constructor is passed, and MonoBehaviour is registered as the base type.
        createTypeMetatable(l, null, typeof(UCGameSdk), typeof(UnityEngine.MonoBehaviour));
    }
}
