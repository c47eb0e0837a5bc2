/*
 * Publishes eTermArgumentType to Lua as a table of name-to-integer entries, then pops that table
 * once every value is added.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_eTermArgumentType : LuaObject {
	static public void reg(IntPtr l) {
		getEnumTable(l,"eTermArgumentType");
		addMember(l,(int)eTermArgumentType.STRING, "STRING");
		addMember(l,(int)eTermArgumentType.TERM, "TERM");
		addMember(l,(int)eTermArgumentType.INT, "INT");
		addMember(l,(int)eTermArgumentType.DOUBLE, "DOUBLE");
		addMember(l,(int)eTermArgumentType.INDEX, "INDEX");
		LuaDLL.lua_pop(l, 1);
	}
}
