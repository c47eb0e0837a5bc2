/*
 * Registers Gender values 0 to 2 under their names in a Lua enum table.
 */
using System;
using SLua;
using LuaInterface;
//auto gen code with slua
public class Lua_Gender : LuaObject {
	static public void reg(IntPtr l) {
		getEnumTable(l,"Gender");
		addMember(l,0,"UNKNOW");
		addMember(l,1,"MALE");
		addMember(l,2,"FEMALE");
		LuaDLL.lua_pop(l, 1);
	}
}
