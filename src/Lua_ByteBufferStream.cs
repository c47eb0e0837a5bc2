/// <summary>
/// Makes ByteBufferStream constructible from Lua and exposes its Write and Read methods. reg
/// registers both methods and passes constructor to createTypeMetatable without naming a parent
/// type.
/// </summary>
public class Lua_ByteBufferStream : SLua.LuaObject {
	public Lua_ByteBufferStream() {
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(System.IntPtr l) {
		try {
			var o=new ByteBufferStream();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int Write(System.IntPtr l) {
		try {
			ByteBufferStream self=(ByteBufferStream)checkSelf(l);
			System.Byte[] a1;
			// Slot 1 holds the instance, so the byte array comes from slot 2 and the two integers
			// from slots 3 and 4. They are passed on in that order, unchanged.
			checkArray(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			System.Int32 a3;
			checkType(l,4,out a3);
			self.Write(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int Read(System.IntPtr l) {
		try {
			ByteBufferStream self=(ByteBufferStream)checkSelf(l);
			System.Byte[] a1;
			checkArray(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			System.Int32 a3;
			checkType(l,4,out a3);
			// Read's integer result is pushed after the success flag, which is why this callback
			// returns 2 while Write returns 1.
			var ret=self.Read(a1,a2,a3);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	static public void reg(System.IntPtr l) {
		getTypeTable(l,"ByteBufferStream");
		addMember(l,Write);
		addMember(l,Read);
		createTypeMetatable(l,constructor, typeof(ByteBufferStream));
	}
}
