/*
 * Binds the single resultMap field of HuaweiGameSDK.PayResult for Lua. It uses the same
 * push-flag-then-value protocol, and reg registers it with HuaweiGameSDK.HuaweiResult as the
 * parent type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SLua;
using LuaInterface;
public class Lua_HuaweiGameSDK_PayResult : LuaObject {
	public Lua_HuaweiGameSDK_PayResult() {}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			HuaweiGameSDK.PayResult o;
			o=new HuaweiGameSDK.PayResult();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_resultMap(IntPtr l) {
		try{
			HuaweiGameSDK.PayResult self=(HuaweiGameSDK.PayResult)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.resultMap);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_resultMap(IntPtr l) {
		try {
			HuaweiGameSDK.PayResult self=(HuaweiGameSDK.PayResult)checkSelf(l);
			// The setter asks checkType to produce a Dictionary<String,String> from argument 2.
			// Values that cannot convert throw into the catch and leave resultMap unchanged.
			System.Collections.Generic.Dictionary<System.String,System.String> v;
			checkType(l,2,out v);
			self.resultMap=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"HuaweiGameSDK.PayResult");
		addMember(l,"resultMap",get_resultMap,set_resultMap,true);
		createTypeMetatable(l,constructor, typeof(HuaweiGameSDK.PayResult),typeof(HuaweiGameSDK.HuaweiResult));
	}
}
