using System;
using LuaInterface;
using SLua;

/// <summary>
/// Lua bindings for Kochava.Event, constructible only, for Kochava.Tracker.SendEvent(Event).
/// </summary>
public class Lua_Kochava_Event : SLua.LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Kochava.Event o;
			Kochava.EventType a1;
			// The event type arrives as its number from the Kochava.EventType table.
			checkEnum(l,2,out a1);
			o=new Kochava.Event(a1);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Kochava.Event");
		createTypeMetatable(l,constructor, typeof(Kochava.Event));
	}
}
