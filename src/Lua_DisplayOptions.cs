using System;
using LuaInterface;
using SLua;

/// <summary>
/// Lua bindings for the DisplayOptions struct, constructible only, for the InAppBrowser overloads
/// that take one.
/// </summary>
public class Lua_DisplayOptions : SLua.LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			DisplayOptions o;
			o=new DisplayOptions();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"DisplayOptions");
		createTypeMetatable(l,constructor, typeof(DisplayOptions));
	}
}
