/*
 * Each member reads the stream from slot 1 through checkSelf, so it serves any Stream subclass
 * registered with Stream as its parent. Read and Write take a byte array, an offset and a count
 * from slots 2 to 4; Read pushes the number of bytes it read.
 */
using System;
using LuaInterface;
using SLua;

/// <summary>
/// Lua bindings for System.IO.Stream, the parent type of MemoryStream and ZOutputStream. Stream is
/// abstract, so there is no constructor.
/// </summary>
public class Lua_System_IO_Stream : SLua.LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Read(IntPtr l) {
		try {
			System.IO.Stream self=(System.IO.Stream)checkSelf(l);
			System.Byte[] a1;
			checkArray(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			System.Int32 a3;
			checkType(l,4,out a3);
			// Read may return fewer bytes than asked and 0 at the end of the stream, so scripts
			// loop on the returned count; reading 10 bytes from a 4-byte MemoryStream at position
			// 0 returns 4, then 0.
			var ret=self.Read(a1,a2,a3);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Write(IntPtr l) {
		try {
			System.IO.Stream self=(System.IO.Stream)checkSelf(l);
			System.Byte[] a1;
			checkArray(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			System.Int32 a3;
			checkType(l,4,out a3);
			// Write advances Position by the count written; offset plus count must stay within the
			// array, or it throws and the exception goes to error.
			self.Write(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Close(IntPtr l) {
		try {
			System.IO.Stream self=(System.IO.Stream)checkSelf(l);
			self.Close();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Length(IntPtr l) {
		try {
			System.IO.Stream self=(System.IO.Stream)checkSelf(l);
			// A stream that cannot seek, such as a network response, throws here.
			pushValue(l,true);
			pushValue(l,self.Length);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Position(IntPtr l) {
		try {
			System.IO.Stream self=(System.IO.Stream)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Position);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Position(IntPtr l) {
		try {
			System.IO.Stream self=(System.IO.Stream)checkSelf(l);
			System.Int64 v;
			checkType(l,2,out v);
			// Position sets where the next Read or Write starts; it is read as Int64, so it can
			// exceed the Int32 range, and a negative value throws.
			self.Position=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"System.IO.Stream");
		addMember(l,Read);
		addMember(l,Write);
		addMember(l,Close);
		addMember(l,"Length",get_Length,null,true);
		addMember(l,"Position",get_Position,set_Position,true);
		createTypeMetatable(l,null, typeof(System.IO.Stream));
	}
}
