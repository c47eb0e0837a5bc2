using System;
using LuaInterface;
using SLua;

/// <summary>
/// Lua bindings for System.IO.MemoryStream, registered with System.IO.Stream as the parent type, so
/// Read, Write, Close, Length and Position come from the Stream registration.
/// </summary>
public class Lua_System_IO_MemoryStream : SLua.LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			// argc counts the type table in slot 1: 1 makes an empty, growable stream, and 2 wraps
			// the given bytes in a stream of fixed size.
			int argc = LuaDLL.lua_gettop(l);
			System.IO.MemoryStream o;
			if(argc==1){
				o=new System.IO.MemoryStream();
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(argc==2){
				System.Byte[] a1;
				checkArray(l,2,out a1);
				o=new System.IO.MemoryStream(a1);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			return error(l,"New object failed.");
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ToArray(IntPtr l) {
		try {
			System.IO.MemoryStream self=(System.IO.MemoryStream)checkSelf(l);
			var ret=self.ToArray();
			pushValue(l,true);
			pushValue(l,(Array)ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"System.IO.MemoryStream");
		addMember(l,ToArray);
		createTypeMetatable(l,constructor, typeof(System.IO.MemoryStream),typeof(System.IO.Stream));
	}
}
