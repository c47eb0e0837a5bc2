/*
 * Exposes GPGSWrapper's static calls to Lua under the table GPGSWrapper. Authenticate and
 * GetServerAuthCode take a Lua function as a callback, UnlockAchievement takes a string, and
 * IsAuthenticated returns a boolean; the rest take nothing. Every call pushes true first, so
 * IsAuthenticated yields two values and the others one.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_GPGSWrapper : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Authenticate_s(IntPtr l) {
		try {
			System.Action<System.Boolean> a1;
			// checkDelegate wraps the Lua function at slot 1 as an Action<bool>; its return value,
			// the assign, add or remove code that property setters branch on, is not used for a
			// plain argument.
			LuaDelegation.checkDelegate(l,1,out a1);
			GPGSWrapper.Authenticate(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsAuthenticated_s(IntPtr l) {
		try {
			System.Boolean ret=GPGSWrapper.IsAuthenticated();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetServerAuthCode_s(IntPtr l) {
		try {
			System.Action<System.Boolean,System.String> a1;
			// Here the wrapped callback takes a bool and a string, so the Lua function receives
			// two arguments when GetServerAuthCode calls back.
			LuaDelegation.checkDelegate(l,1,out a1);
			GPGSWrapper.GetServerAuthCode(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowAchievementsUI_s(IntPtr l) {
		try {
			GPGSWrapper.ShowAchievementsUI();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UnlockAchievement_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			GPGSWrapper.UnlockAchievement(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowLeaderboardUI_s(IntPtr l) {
		try {
			GPGSWrapper.ShowLeaderboardUI();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SignOut_s(IntPtr l) {
		try {
			GPGSWrapper.SignOut();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"GPGSWrapper");
		addMember(l,Authenticate_s);
		addMember(l,IsAuthenticated_s);
		addMember(l,GetServerAuthCode_s);
		addMember(l,ShowAchievementsUI_s);
		addMember(l,UnlockAchievement_s);
		addMember(l,ShowLeaderboardUI_s);
		addMember(l,SignOut_s);
		createTypeMetatable(l,null, typeof(GPGSWrapper));
	}
}
