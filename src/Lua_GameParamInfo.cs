/*
 * Exposes GameParamInfo to Lua through SLua as a constructor plus getter and setter callbacks for
 * GameId, EnablePayHistory, EnableUserChange and Orientation, all wired up by reg. Each callback
 * pushes true as a success flag before any result and returns the count of values pushed. Any
 * exception is caught and handed to LuaObject.error instead of escaping into native Lua code. reg
 * fills the type table with members first, then builds the metatable that ties in the constructor.
 */
using System;
using SLua;
using LuaInterface;                                        
//auto gen code with slua
public class Lua_GameParamInfo : LuaObject {
	public Lua_GameParamInfo() {}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			var o = new GameParamInfo();
			// The success flag goes first and the new object second, which is why the method
			// returns 2.
			LuaObject.pushValue(l,true);
			LuaObject.pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			// Returning through LuaObject.error keeps the exception from crossing the native
			// callback boundary.
			return LuaObject.error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_GameId(IntPtr l) {
        try {
            // checkSelf reads the GameParamInfo instance that Lua passed as the first argument.
            GameParamInfo self=(GameParamInfo)checkSelf(l);
            LuaObject.pushValue(l,true);
            LuaObject.pushValue(l, self.GameId);
            return 2;
        }
        catch(Exception e) {
            return LuaObject.error(l, e);
        }
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_GameId(IntPtr l) {
        try {
            GameParamInfo self=(GameParamInfo)checkSelf(l);
            System.Int32 v;
            // The new value is argument 2 because argument 1 is the instance itself.
            checkType(l,2,out v);
            self.GameId = v;
            LuaObject.pushValue(l,true);
            // Setters push only the success flag, so they report a single return value.
            return 1;
        }
        catch(Exception e) {
            return LuaObject.error(l, e);
        }
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_EnablePayHistory(IntPtr l) {
        try {
            GameParamInfo self=(GameParamInfo)checkSelf(l);
            LuaObject.pushValue(l,true);
            LuaObject.pushValue(l, self.EnablePayHistory);
            return 2;
        }
        catch(Exception e) {
            return LuaObject.error(l, e);
        }
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_EnablePayHistory(IntPtr l) {
        try {
            GameParamInfo self=(GameParamInfo)checkSelf(l);
            System.Boolean v;
            checkType(l,2,out v);
            self.EnablePayHistory = v;
            LuaObject.pushValue(l,true);
            return 1;
        }
        catch(Exception e) {
            return LuaObject.error(l, e);
        }
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_EnableUserChange(IntPtr l) {
        try {
            GameParamInfo self=(GameParamInfo)checkSelf(l);
            LuaObject.pushValue(l,true);
            LuaObject.pushValue(l, self.EnableUserChange);
            return 2;
        }
        catch(Exception e) {
            return LuaObject.error(l, e);
        }
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_EnableUserChange(IntPtr l) {
        try {
            GameParamInfo self=(GameParamInfo)checkSelf(l);
            System.Boolean v;
            checkType(l,2,out v);
            self.EnableUserChange = v;
            LuaObject.pushValue(l,true);
            return 1;
        }
        catch(Exception e) {
            return LuaObject.error(l, e);
        }
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Orientation(IntPtr l) {
        try {
            GameParamInfo self=(GameParamInfo)checkSelf(l);
            LuaObject.pushValue(l,true);
            // Orientation goes to Lua as its integer value, so scripts see a number rather than a
            // named value.
            LuaObject.pushEnum(l,(int)self.Orientation);
            return 2;
        }
        catch(Exception e) {
            return LuaObject.error(l, e);
        }
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_Orientation(IntPtr l) {
        try {
            GameParamInfo self=(GameParamInfo)checkSelf(l);
            UCOrientation v;
            // checkEnum turns the number in argument 2 back into a UCOrientation.
            checkEnum(l,2,out v);
            self.Orientation = v;
            LuaObject.pushValue(l,true);
            return 1;
        }
        catch(Exception e) {
            return LuaObject.error(l, e);
        }
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"GameParamInfo");
		addMember(l,"GameId",get_GameId,set_GameId,true);
		addMember(l,"EnablePayHistory",get_EnablePayHistory,set_EnablePayHistory,true);
		addMember(l,"EnableUserChange",get_EnableUserChange,set_EnableUserChange,true);
		addMember(l,"Orientation",get_Orientation,set_Orientation,true);
		// This runs after every addMember call, so the metatable it builds covers all four
		// properties along with the constructor.
		createTypeMetatable(l,constructor, typeof(GameParamInfo));
	}
}
