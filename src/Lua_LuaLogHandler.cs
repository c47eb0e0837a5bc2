/*
 * Exposes LuaLogHandler to Lua: a constructor, instance LogFormat and LogException, static
 * LogReport and SendReport, and a write-only static SetSendReport delegate. Instance methods read
 * self from slot 1 and their arguments from slot 2 on; static ones start at slot 1.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_LuaLogHandler : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			LuaLogHandler o;
			o=new LuaLogHandler();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LogFormat(IntPtr l) {
		try {
			LuaLogHandler self=(LuaLogHandler)checkSelf(l);
			UnityEngine.LogType a1;
			// The log type arrives from Lua as its enum number.
			checkEnum(l,2,out a1);
			UnityEngine.Object a2;
			checkType(l,3,out a2);
			System.String a3;
			checkType(l,4,out a3);
			System.Object[] a4;
			// checkParams gathers every argument from slot 5 to the top of the stack into the
			// object array, so Lua passes the format values as trailing arguments.
			checkParams<System.Object>(l,5,out a4);
			self.LogFormat(a1,a2,a3,a4);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LogException(IntPtr l) {
		try {
			LuaLogHandler self=(LuaLogHandler)checkSelf(l);
			System.Exception a1;
			checkType(l,2,out a1);
			UnityEngine.Object a2;
			checkType(l,3,out a2);
			self.LogException(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LogReport_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			LuaLogHandler.LogReport(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SendReport_s(IntPtr l) {
		try {
			LuaLogHandler.SendReport();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_SetSendReport(IntPtr l) {
		try {
			System.Action<System.String> v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0){
				LuaLogHandler.SetSendReport=v;
			}
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"LuaLogHandler");
		addMember(l,LogFormat);
		addMember(l,LogException);
		addMember(l,LogReport_s);
		addMember(l,SendReport_s);
		addMember(l,"SetSendReport",null,set_SetSendReport,false);
		// Unlike the static-only bindings in this document, a constructor is passed here, so
		// scripts can create handler instances.
		createTypeMetatable(l,constructor, typeof(LuaLogHandler));
	}
}
