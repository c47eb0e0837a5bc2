/*
 * Exposes the fields of HuaweiGameSDK.LoginResult to Lua scripts through SLua-style static
 * callbacks that each take the raw Lua state. Each callback follows the same protocol: it pushes
 * true as a success flag, then any result, and returns how many values it pushed. A caught
 * exception goes to error instead. reg ties the getter and setter pairs to field names, and Lua
 * can use those names only after reg has run against the state.
 */
using System;
using UnityEngine;
using SLua;
using LuaInterface;
public class Lua_HuaweiGameSDK_LoginResult : LuaObject {
	public Lua_HuaweiGameSDK_LoginResult() {}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			HuaweiGameSDK.LoginResult o;
			o=new HuaweiGameSDK.LoginResult();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_playerId(IntPtr l) {
		try{
			HuaweiGameSDK.LoginResult self=(HuaweiGameSDK.LoginResult)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.playerId);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_playerId(IntPtr l) {
		try {
			HuaweiGameSDK.LoginResult self=(HuaweiGameSDK.LoginResult)checkSelf(l);
			System.String v;
			// If slot 2 cannot be read as a string, checkType's failure lands in the catch below
			// and the field keeps its old value.
			checkType(l,2,out v);
			self.playerId=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_displayName(IntPtr l) {
		try{
			HuaweiGameSDK.LoginResult self=(HuaweiGameSDK.LoginResult)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.displayName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_displayName(IntPtr l) {
		try {
			HuaweiGameSDK.LoginResult self=(HuaweiGameSDK.LoginResult)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.displayName=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_isAuth(IntPtr l) {
		try{
			HuaweiGameSDK.LoginResult self=(HuaweiGameSDK.LoginResult)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isAuth);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_isAuth(IntPtr l) {
		try {
			HuaweiGameSDK.LoginResult self=(HuaweiGameSDK.LoginResult)checkSelf(l);
			// isAuth takes a System.Int32, not a bool, so Lua must pass a number here; isChange
			// and playerLevel below follow the same Int32 path.
			System.Int32 v;
			checkType(l,2,out v);
			self.isAuth=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_gameAuthSign(IntPtr l) {
		try{
			HuaweiGameSDK.LoginResult self=(HuaweiGameSDK.LoginResult)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.gameAuthSign);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_gameAuthSign(IntPtr l) {
		try {
			HuaweiGameSDK.LoginResult self=(HuaweiGameSDK.LoginResult)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.gameAuthSign=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_isChange(IntPtr l) {
		try{
			HuaweiGameSDK.LoginResult self=(HuaweiGameSDK.LoginResult)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isChange);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_isChange(IntPtr l) {
		try {
			HuaweiGameSDK.LoginResult self=(HuaweiGameSDK.LoginResult)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.isChange=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_ts(IntPtr l) {
		try{
			HuaweiGameSDK.LoginResult self=(HuaweiGameSDK.LoginResult)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.ts);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_ts(IntPtr l) {
		try {
			HuaweiGameSDK.LoginResult self=(HuaweiGameSDK.LoginResult)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			// ts is stored as a string, not a number, so Lua code comparing timestamps must
			// convert it itself.
			self.ts=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_playerLevel(IntPtr l) {
		try{
			HuaweiGameSDK.LoginResult self=(HuaweiGameSDK.LoginResult)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.playerLevel);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_playerLevel(IntPtr l) {
		try {
			HuaweiGameSDK.LoginResult self=(HuaweiGameSDK.LoginResult)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.playerLevel=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Opens the type table under the Lua-visible name HuaweiGameSDK.LoginResult and then adds
	/// seven named fields. Each addMember call pairs a getter with its setter and passes true as
	/// the last argument.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"HuaweiGameSDK.LoginResult");
		addMember(l,"playerId",get_playerId,set_playerId,true);
		addMember(l,"displayName",get_displayName,set_displayName,true);
		addMember(l,"isAuth",get_isAuth,set_isAuth,true);
		addMember(l,"gameAuthSign",get_gameAuthSign,set_gameAuthSign,true);
		addMember(l,"isChange",get_isChange,set_isChange,true);
		addMember(l,"ts",get_ts,set_ts,true);
		addMember(l,"playerLevel",get_playerLevel,set_playerLevel,true);
		// Registers constructor as the creation function and names HuaweiGameSDK.HuaweiResult as
		// the parent type for this metatable.
		createTypeMetatable(l,constructor, typeof(HuaweiGameSDK.LoginResult),typeof(HuaweiGameSDK.HuaweiResult));
	}
}
