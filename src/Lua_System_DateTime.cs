using System;
using LuaInterface;
using SLua;

/// <summary>
/// Lua bindings for System.DateTime: the static Now, and StringFormat from DateTimeEx called as an
/// instance method. There is no constructor; scripts get a DateTime from Now.
/// </summary>
public class Lua_System_DateTime : SLua.LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StringFormat(IntPtr l) {
		try {
			// DateTime is a value type, so self is a boxed copy.
			System.DateTime self=(System.DateTime)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			var ret=self.StringFormat(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Now(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,(object)System.DateTime.Now);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"System.DateTime");
		addMember(l,StringFormat);
		addMember(l,"Now",get_Now,null,false);
		createTypeMetatable(l,null, typeof(System.DateTime));
	}
}
