/*
 * Binds the static VivoSDK class for Lua. initSdk, exit, login and pay are plain calls with no
 * result beyond the status flag. Six callback members can be assigned from Lua but not read back,
 * and the outcomes of those SDK calls are delivered only through these callbacks. Lua therefore
 * sets them before starting a login, payment or exit. The _s suffix marks each function as static,
 * and reg gives it no constructor, so Lua reaches VivoSDK only through its static members.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_VivoSDK : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int initSdk_s(IntPtr l) {
		try {
			VivoSDK.initSdk();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int exit_s(IntPtr l) {
		try {
			VivoSDK.exit();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int login_s(IntPtr l) {
		try {
			VivoSDK.login();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int pay_s(IntPtr l) {
		try {
			System.String a1;
			// All six pay arguments are strings read from slots 1 to 6, because a static function
			// has no self in slot 1; Lua must pass them in the order of VivoSDK.pay's parameters.
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			System.String a3;
			checkType(l,3,out a3);
			System.String a4;
			checkType(l,4,out a4);
			System.String a5;
			checkType(l,5,out a5);
			System.String a6;
			checkType(l,6,out a6);
			VivoSDK.pay(a1,a2,a3,a4,a5,a6);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_OnExitCancel(IntPtr l) {
		try {
			System.Action v;
			// checkDelegate's result selects the operation: 0 assigns v as the whole handler, 1
			// appends it and 2 removes it. Any other value leaves the callback untouched yet still
			// returns true. The same pattern repeats for each callback below.
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0){
				VivoSDK.OnExitCancel=v;
			}
			else if(op==1){
				VivoSDK.OnExitCancel+=v;
			}
			else if(op==2){
				VivoSDK.OnExitCancel-=v;
			}
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_OnExitConfirm(IntPtr l) {
		try {
			System.Action v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0){
				VivoSDK.OnExitConfirm=v;
			}
			else if(op==1){
				VivoSDK.OnExitConfirm+=v;
			}
			else if(op==2){
				VivoSDK.OnExitConfirm-=v;
			}
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_OnVivoAccountLogin(IntPtr l) {
		try {
			// The Lua function receives three strings, in the order VivoSDK passes them.
			System.Action<System.String,System.String,System.String> v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0){
				VivoSDK.OnVivoAccountLogin=v;
			}
			else if(op==1){
				VivoSDK.OnVivoAccountLogin+=v;
			}
			else if(op==2){
				VivoSDK.OnVivoAccountLogin-=v;
			}
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_OnVivoAccountLoginCancel(IntPtr l) {
		try {
			System.Action v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0){
				VivoSDK.OnVivoAccountLoginCancel=v;
			}
			else if(op==1){
				VivoSDK.OnVivoAccountLoginCancel+=v;
			}
			else if(op==2){
				VivoSDK.OnVivoAccountLoginCancel-=v;
			}
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_OnVivoAccountLogout(IntPtr l) {
		try {
			// The logout callback hands the Lua function a single integer.
			System.Action<System.Int32> v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0){
				VivoSDK.OnVivoAccountLogout=v;
			}
			else if(op==1){
				VivoSDK.OnVivoAccountLogout+=v;
			}
			else if(op==2){
				VivoSDK.OnVivoAccountLogout-=v;
			}
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_OnVivoPayResult(IntPtr l) {
		try {
			// The pay result arrives as a string, a boolean and a string, in that order.
			System.Action<System.String,System.Boolean,System.String> v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0){
				VivoSDK.OnVivoPayResult=v;
			}
			else if(op==1){
				VivoSDK.OnVivoPayResult+=v;
			}
			else if(op==2){
				VivoSDK.OnVivoPayResult-=v;
			}
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"VivoSDK");
		addMember(l,initSdk_s);
		addMember(l,exit_s);
		addMember(l,login_s);
		addMember(l,pay_s);
		// A null getter and false make each callback a static, write-only member from Lua.
		addMember(l,"OnExitCancel",null,set_OnExitCancel,false);
		addMember(l,"OnExitConfirm",null,set_OnExitConfirm,false);
		addMember(l,"OnVivoAccountLogin",null,set_OnVivoAccountLogin,false);
		addMember(l,"OnVivoAccountLoginCancel",null,set_OnVivoAccountLoginCancel,false);
		addMember(l,"OnVivoAccountLogout",null,set_OnVivoAccountLogout,false);
		addMember(l,"OnVivoPayResult",null,set_OnVivoPayResult,false);
		createTypeMetatable(l,null, typeof(VivoSDK));
	}
}
