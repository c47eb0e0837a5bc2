/*
 * Exposes EggPermission's two static calls to Lua. CheckPermissions pushes its boolean after the
 * success flag, so a call yields true and the result. ShowPermissionDialog takes three strings
 * from slots 1 to 3, in that order, and yields only true.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_EggPermission : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CheckPermissions_s(IntPtr l) {
		try {
			System.Boolean ret=EggPermission.CheckPermissions();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowPermissionDialog_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			System.String a3;
			checkType(l,3,out a3);
			EggPermission.ShowPermissionDialog(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"EggPermission");
		addMember(l,CheckPermissions_s);
		addMember(l,ShowPermissionDialog_s);
		createTypeMetatable(l,null, typeof(EggPermission));
	}
}
