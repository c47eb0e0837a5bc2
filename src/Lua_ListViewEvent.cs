/*
 * Publishes ListViewEvent to Lua with a no-argument constructor. Its parent event type
 * LuaUnityEvent_int_string is registered first, and the two are linked when the type's metatable
 * is created.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_ListViewEvent : SLua.LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			ListViewEvent o;
			o=new ListViewEvent();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		SLua.LuaUnityEvent_int_string.reg(l);
		getTypeTable(l,"ListViewEvent");
		createTypeMetatable(l,constructor, typeof(ListViewEvent),typeof(SLua.LuaUnityEvent_int_string));
	}
}
