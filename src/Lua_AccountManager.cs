/*
 * Exposes AccountManager's static Init, InitCallback and Login to Lua, plus a write-only
 * AuthCallback and a read-only Initialized. The three calls take no arguments and push only the
 * success flag true. An exception from any of them goes to error rather than escaping into the Lua
 * runtime.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_AccountManager : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Init_s(IntPtr l) {
		try {
			AccountManager.Init();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int InitCallback_s(IntPtr l) {
		try {
			AccountManager.InitCallback();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Login_s(IntPtr l) {
		try {
			AccountManager.Login();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_AuthCallback(IntPtr l) {
		try {
			System.Action<System.String> v;
			// checkDelegate reads the Lua function at slot 2 and reports how to apply it: 0
			// replaces the callback, 1 adds it and 2 removes it. Any other code leaves
			// AuthCallback unchanged.
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0){
				AccountManager.AuthCallback=v;
			}
			else if(op==1){
				AccountManager.AuthCallback+=v;
			}
			else if(op==2){
				AccountManager.AuthCallback-=v;
			}
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Initialized(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AccountManager.Initialized);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"AccountManager");
		addMember(l,Init_s);
		addMember(l,InitCallback_s);
		addMember(l,Login_s);
		// The null getter means scripts can set AuthCallback but not read it; Initialized below is
		// the reverse, with a getter and a null setter.
		addMember(l,"AuthCallback",null,set_AuthCallback,false);
		addMember(l,"Initialized",get_Initialized,null,false);
		createTypeMetatable(l,null, typeof(AccountManager));
	}
}
