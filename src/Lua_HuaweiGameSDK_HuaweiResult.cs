/*
 * Binds HuaweiGameSDK.HuaweiResult for Lua so scripts can create result objects and read or write
 * their rtnCode and description fields as instance properties. Each accessor takes slot 1 as the
 * object and slot 2 as the new value.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_HuaweiGameSDK_HuaweiResult : LuaObject
{
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int constructor(IntPtr l)
	{
		try
		{
			var result = new HuaweiGameSDK.HuaweiResult();
			pushValue(l, true);
			pushValue(l, (object)result);
			return 2;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_rtnCode(IntPtr l)
	{
		try
		{
			var self = (HuaweiGameSDK.HuaweiResult)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.rtnCode);
			return 2;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_rtnCode(IntPtr l)
	{
		try
		{
			var self = (HuaweiGameSDK.HuaweiResult)checkSelf(l);
			int value;
			checkType(l, 2, out value);
			// HuaweiResult is a class, so the write changes the shared object, and any static
			// result field holding the same object sees the new code.
			self.rtnCode = value;
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_description(IntPtr l)
	{
		try
		{
			var self = (HuaweiGameSDK.HuaweiResult)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.description);
			return 2;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_description(IntPtr l)
	{
		try
		{
			var self = (HuaweiGameSDK.HuaweiResult)checkSelf(l);
			string value;
			checkType(l, 2, out value);
			self.description = value;
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	public static void reg(IntPtr l)
	{
		// The dotted name follows the nested C# type, so Lua reaches this type as
		// HuaweiGameSDK.HuaweiResult. The true flags below make both fields per-object members.
		getTypeTable(l, "HuaweiGameSDK.HuaweiResult");
		addMember(l, "rtnCode", get_rtnCode, set_rtnCode, true);
		addMember(l, "description", get_description, set_description, true);
		createTypeMetatable(l, constructor, typeof(HuaweiGameSDK.HuaweiResult));
	}
}
