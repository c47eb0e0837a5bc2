/*
 * Publishes the Kochava.EventType enum to Lua as a table named "Kochava.EventType". Each member
 * name maps to its integer value, so scripts pass event kinds as plain numbers.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_Kochava_EventType : SLua.LuaObject {
	public  Lua_Kochava_EventType() {
	}

	static public void reg(IntPtr l) {
		getEnumTable(l,"Kochava.EventType");
		addMember(l,(int)Kochava.EventType.Achievement, "Achievement");
		addMember(l,(int)Kochava.EventType.AddToCart, "AddToCart");
		addMember(l,(int)Kochava.EventType.AddToWishList, "AddToWishList");
		addMember(l,(int)Kochava.EventType.CheckoutStart, "CheckoutStart");
		addMember(l,(int)Kochava.EventType.LevelComplete, "LevelComplete");
		addMember(l,(int)Kochava.EventType.Purchase, "Purchase");
		addMember(l,(int)Kochava.EventType.Rating, "Rating");
		addMember(l,(int)Kochava.EventType.RegistrationComplete, "RegistrationComplete");
		addMember(l,(int)Kochava.EventType.Search, "Search");
		addMember(l,(int)Kochava.EventType.TutorialComplete, "TutorialComplete");
		addMember(l,(int)Kochava.EventType.View, "View");
		addMember(l,(int)Kochava.EventType.AdView, "AdView");
		// Pops the enum table that getEnumTable left on the stack, so reg returns with the Lua
		// stack as it found it.
		LuaDLL.lua_pop(l, 1);
	}
}
