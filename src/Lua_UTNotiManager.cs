/*
 * Gives Lua a constructor for UTNotiManager, its static Initialize call and read access to the
 * static providerName and registrationId. Both properties have only a getter and are flagged
 * false, so Lua reads them from the type rather than from an instance.
 */
using System;
using SLua;
using LuaInterface;

public class Lua_UTNotiManager : LuaObject
{
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int constructor(IntPtr l)
    {
        try
        {
            UTNotiManager instance = new UTNotiManager();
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
    public static int Initialize_s(IntPtr l)
    {
        try
        {
            // Initialize takes no arguments and returns nothing, so only the flag is pushed.
            UTNotiManager.Initialize();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_providerName(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            // The value is read fresh on every access, so Lua sees changes made after
            // registration.
            pushValue(l, UTNotiManager.providerName);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public static int get_registrationId(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            // Empty until UTNotifications raises OnSendRegistrationId, whose handler sets it.
            pushValue(l, UTNotiManager.registrationId);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    public static void reg(IntPtr l)
    {
        getTypeTable(l, "UTNotiManager");
        addMember(l, Initialize_s);
        addMember(l, "providerName", get_providerName, null, false);
        addMember(l, "registrationId", get_registrationId, null, false);
        // Passing constructor lets Lua create instances, though every other member here is static.
        createTypeMetatable(l, constructor, typeof(UTNotiManager));
    }
}
