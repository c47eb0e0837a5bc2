/*
 * Exposes the static LINEGameSDK class to Lua through SLua. reg builds a type table that maps four
 * static calls and seven static properties to the callbacks above it, and adds a constructor. Each
 * callback follows one stack protocol: it pushes true first as a success flag, then any result,
 * and returns the count of values pushed. On an exception it returns whatever error produces for
 * it. The properties read and write LINEGameSDK's static members directly, so a value set from Lua
 * is the one C# code sees, and the reverse.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_LINEGameSDK : SLua.LuaObject {
	/// <summary>
	/// MonoPInvokeCallback marks each wrapper as a static callback that native Lua code may call,
	/// which ahead-of-time compiled builds need for methods handed to native code as function
	/// pointers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			LINEGameSDK o;
			// Returns two values, the success flag and the new instance.
			o=new LINEGameSDK();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int login_s(IntPtr l) {
		try {
			
				LINEGameSDK.login();
				pushValue(l,true);
				return 1;
			
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int init_s(IntPtr l) {
		try {
			
				LINEGameSDK.init();
				pushValue(l,true);
				return 1;
			
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsAuthValid_s(IntPtr l) {
		try {
			
				LINEGameSDK.IsAuthValid();
				pushValue(l,true);
				return 1;
			
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DeleteAuthInfo_s(IntPtr l) {
		try {
			
				LINEGameSDK.DeleteAuthInfo();
				pushValue(l,true);
				return 1;
			
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_timeoutInterval(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,LINEGameSDK.timeoutInterval);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_timeoutInterval(IntPtr l) {
		try {
			int v;
			// Setters read the new value from stack slot 2 and never read slot 1. If the value
			// there cannot be converted, whatever checkType throws is reported through the catch.
			checkType(l,2,out v);
			LINEGameSDK.timeoutInterval=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_logLevel(IntPtr l) {
		try {
			pushValue(l,true);
			// Enum properties reach Lua as their integer value, and the matching setters read an
			// integer back through checkEnum into LGCoreLite.LGCLogLevel or LGCoreLite.LGCPhase.
			pushEnum(l,(int)LINEGameSDK.logLevel);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_logLevel(IntPtr l) {
		try {
			LGCoreLite.LGCLogLevel v;
			checkEnum(l,2,out v);
			LINEGameSDK.logLevel=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_phase(IntPtr l) {
		try {
			pushValue(l,true);
			pushEnum(l,(int)LINEGameSDK.phase);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_phase(IntPtr l) {
		try {
			LGCoreLite.LGCPhase v;
			checkEnum(l,2,out v);
			LINEGameSDK.phase=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_playerUserAccesToken(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,LINEGameSDK.playerUserAccesToken);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_playerUserAccesToken(IntPtr l) {
		try {
			string v;
			checkType(l,2,out v);
			LINEGameSDK.playerUserAccesToken=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_playerUserName(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,LINEGameSDK.playerUserName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_playerUserName(IntPtr l) {
		try {
			string v;
			checkType(l,2,out v);
			LINEGameSDK.playerUserName=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_LoginError(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,LINEGameSDK.LoginError);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_LoginError(IntPtr l) {
		try {
			int v;
			checkType(l,2,out v);
			LINEGameSDK.LoginError=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Valid(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,LINEGameSDK.Valid);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Valid(IntPtr l) {
		try {
			int v;
			checkType(l,2,out v);
			LINEGameSDK.Valid=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// getTypeTable opens the table for "LINEGameSDK" and the addMember calls fill it.
	/// createTypeMetatable then completes the table with the constructor callback and the C# type,
	/// so it must stay last.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"LINEGameSDK");
		addMember(l,login_s);
		addMember(l,init_s);
		addMember(l,IsAuthValid_s);
		addMember(l,DeleteAuthInfo_s);
		// Each property gets its getter and setter pair. The final false goes with every getter
		// and setter here working on static LINEGameSDK members and reading nothing from slot 1.
		addMember(l,"timeoutInterval",get_timeoutInterval,set_timeoutInterval,false);
		addMember(l,"logLevel",get_logLevel,set_logLevel,false);
		addMember(l,"phase",get_phase,set_phase,false);
		addMember(l,"playerUserAccesToken",get_playerUserAccesToken,set_playerUserAccesToken,false);
		addMember(l,"playerUserName",get_playerUserName,set_playerUserName,false);
		addMember(l,"LoginError",get_LoginError,set_LoginError,false);
		addMember(l,"Valid",get_Valid,set_Valid,false);
		createTypeMetatable(l,constructor, typeof(LINEGameSDK));
	}
}
