/*
 * Lets Lua scripts drive the Huawei SDK wrapper. The _s functions are static calls that read their
 * arguments from stack slot 1 onward, since no instance sits in front of them, and forward to the
 * matching HuaweiGameSDK method. The getter and setter pairs read and overwrite the wrapper's
 * static result fields, which are shared by C# and Lua. Every function pushes true first on
 * success and turns exceptions into Lua errors.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using SLua;
using UnityEngine;

public class Lua_HuaweiGameSDK : LuaObject
{
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int constructor(IntPtr l)
	{
		try
		{
			// Builds a plain instance, although none of the functions bound below read an
			// instance; they all use the class's static members.
			var sdk = new HuaweiGameSDK();
			pushValue(l, true);
			pushValue(l, (object)sdk);
			return 2;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int init_s(IntPtr l)
	{
		try
		{
			// Nothing is read from Lua here because init fills in its own parameter array.
			HuaweiGameSDK.init();
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int checkUpdate_s(IntPtr l)
	{
		try
		{
			HuaweiGameSDK.checkUpdate();
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int login_s(IntPtr l)
	{
		try
		{
			HuaweiGameSDK.login();
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int CreateJavaMapFromDictainary_s(IntPtr l)
	{
		try
		{
			IDictionary<string, string> dict;
			// The dictionary comes from slot 1. The returned Java map is pushed as an object, so
			// Lua holds a reference to the Java-side HashMap.
			checkType(l, 1, out dict);
			AndroidJavaObject map = HuaweiGameSDK.CreateJavaMapFromDictainary(dict);
			pushValue(l, true);
			pushValue(l, (object)map);
			return 2;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int startPay_s(IntPtr l)
	{
		try
		{
			Dictionary<string, string> payParams;
			// checkType converts the Lua table in slot 1 to a string dictionary, and startPay then
			// copies it into a Java map.
			checkType(l, 1, out payParams);
			HuaweiGameSDK.startPay(payParams);
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int addPlayerInfo_s(IntPtr l)
	{
		try
		{
			// The four strings are read by position from slots 1 to 4, in the order addPlayerInfo
			// takes them. For example, addPlayerInfo("r1", "Hero", "10", "z2") puts "10" from slot
			// 3 under the role_level key.
			string roleId;
			checkType(l, 1, out roleId);
			string roleName;
			checkType(l, 2, out roleName);
			string roleLevel;
			checkType(l, 3, out roleLevel);
			string zoneId;
			checkType(l, 4, out zoneId);
			HuaweiGameSDK.addPlayerInfo(roleId, roleName, roleLevel, zoneId);
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int showFloatWindow_s(IntPtr l)
	{
		try
		{
			HuaweiGameSDK.showFloatWindow();
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isInitialized(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// The static flag is read again on every access, so Lua sees a value assigned from C#
			// on its next read.
			pushValue(l, HuaweiGameSDK.isInitialized);
			return 2;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_isInitialized(IntPtr l)
	{
		try
		{
			bool value;
			// Property setters read the new value from slot 2, because slot 1 is the table the
			// assignment targets.
			checkType(l, 2, out value);
			HuaweiGameSDK.isInitialized = value;
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_initResult(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// The cast to object sends the HuaweiResult through the general pushValue overload;
			// until something stores a result, the field is null.
			pushValue(l, (object)HuaweiGameSDK.initResult);
			return 2;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_initResult(IntPtr l)
	{
		try
		{
			HuaweiGameSDK.HuaweiResult value;
			// The assignment replaces the single static result, so every reader, whether C# or
			// Lua, sees the new object.
			checkType(l, 2, out value);
			HuaweiGameSDK.initResult = value;
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_checkUpdateResult(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, (object)HuaweiGameSDK.checkUpdateResult);
			return 2;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_checkUpdateResult(IntPtr l)
	{
		try
		{
			HuaweiGameSDK.HuaweiResult value;
			checkType(l, 2, out value);
			HuaweiGameSDK.checkUpdateResult = value;
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_playerInfoResult(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, (object)HuaweiGameSDK.playerInfoResult);
			return 2;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_playerInfoResult(IntPtr l)
	{
		try
		{
			HuaweiGameSDK.HuaweiResult value;
			checkType(l, 2, out value);
			HuaweiGameSDK.playerInfoResult = value;
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_loginResult(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, (object)HuaweiGameSDK.loginResult);
			return 2;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_loginResult(IntPtr l)
	{
		try
		{
			// This field holds a LoginResult rather than a HuaweiResult, so checkType must produce
			// a value of that type.
			HuaweiGameSDK.LoginResult value;
			checkType(l, 2, out value);
			HuaweiGameSDK.loginResult = value;
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_payResult(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, (object)HuaweiGameSDK.payResult);
			return 2;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_payResult(IntPtr l)
	{
		try
		{
			HuaweiGameSDK.PayResult value;
			checkType(l, 2, out value);
			HuaweiGameSDK.payResult = value;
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
		getTypeTable(l, "HuaweiGameSDK");
		addMember(l, init_s);
		addMember(l, checkUpdate_s);
		addMember(l, login_s);
		addMember(l, CreateJavaMapFromDictainary_s);
		addMember(l, startPay_s);
		addMember(l, addPlayerInfo_s);
		addMember(l, showFloatWindow_s);
		// The false flag registers these properties as static members, matching the static fields
		// they wrap. Passing both a getter and a setter lets Lua read and assign them.
		addMember(l, "isInitialized", get_isInitialized, set_isInitialized, false);
		addMember(l, "initResult", get_initResult, set_initResult, false);
		addMember(l, "checkUpdateResult", get_checkUpdateResult, set_checkUpdateResult, false);
		addMember(l, "playerInfoResult", get_playerInfoResult, set_playerInfoResult, false);
		addMember(l, "loginResult", get_loginResult, set_loginResult, false);
		addMember(l, "payResult", get_payResult, set_payResult, false);
		// Closes the registration by attaching the constructor and metatable to the table filled
		// above.
		createTypeMetatable(l, constructor, typeof(HuaweiGameSDK));
	}
}
