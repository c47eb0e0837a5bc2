/// <summary>
/// Binds the zlib ZOutputStream to Lua. The binding covers a constructor that takes a stream and an
/// optional integer, the write, finish, end, Close and Flush methods, the Read, SetLength and Seek
/// members, and a set of properties. reg adds each method first, then each property with its getter
/// and an optional setter. It then creates the metatable with System.IO.Stream as the parent. Every
/// wrapper takes the instance from slot 1 through checkSelf, calls straight through to it and
/// pushes true ahead of any result. Anything thrown, including a failed cast of self, is returned
/// through error(l,e).
/// </summary>
public class Lua_ComponentAce_Compression_Libs_zlib_ZOutputStream : SLua.LuaObject {
	public Lua_ComponentAce_Compression_Libs_zlib_ZOutputStream() {
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(System.IntPtr l) {
		try {
			// Arguments are read from slot 2 onward, so slot 1 isn't a user argument. An argc of 2
			// therefore means one user argument, and an argc of 3 means two.
			int argc = LuaInterface.LuaDLL.lua_gettop(l);
			ComponentAce.Compression.Libs.zlib.ZOutputStream o;
			if(argc==2){
				System.IO.Stream a1;
				checkType(l,2,out a1);
				o=new ComponentAce.Compression.Libs.zlib.ZOutputStream(a1);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(argc==3){
				System.IO.Stream a1;
				checkType(l,2,out a1);
				System.Int32 a2;
				checkType(l,3,out a2);
				// A Lua call such as ZOutputStream(s, 9) arrives with argc 3, so s is checked as a
				// Stream and 9 as an Int32, and both go to the two-parameter constructor.
				o=new ComponentAce.Compression.Libs.zlib.ZOutputStream(a1,a2);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			// Any other count falls through to this error instead of picking an overload, for
			// example a call with no stream (argc 1) or with three arguments (argc 4).
			return error(l,"New object failed.");
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int WriteByte(System.IntPtr l) {
		try {
			int argc = LuaInterface.LuaDLL.lua_gettop(l);
			// The overload is chosen by testing slot 2 against Byte before Int32. A value that
			// passes the Byte check always takes this branch, and the Int32 branch only sees
			// values that fail that check.
			if(matchType(l,argc,2,typeof(System.Byte))){
				ComponentAce.Compression.Libs.zlib.ZOutputStream self=(ComponentAce.Compression.Libs.zlib.ZOutputStream)checkSelf(l);
				System.Byte a1;
				checkType(l,2,out a1);
				// The Byte-typed a1 selects the Byte overload of WriteByte, and the branch below
				// passes an Int32 to the Int32 overload on the same stream.
				self.WriteByte(a1);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(System.Int32))){
				ComponentAce.Compression.Libs.zlib.ZOutputStream self=(ComponentAce.Compression.Libs.zlib.ZOutputStream)checkSelf(l);
				System.Int32 a1;
				checkType(l,2,out a1);
				self.WriteByte(a1);
				pushValue(l,true);
				return 1;
			}
			// When neither type matches, failure comes back as two ordinary results, false plus a
			// message, rather than through error. Lua callers must check the first result.
			pushValue(l,false);
			LuaInterface.LuaDLL.lua_pushstring(l,"No matched override function to call");
			return 2;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int Write(System.IntPtr l) {
		try {
			ComponentAce.Compression.Libs.zlib.ZOutputStream self=(ComponentAce.Compression.Libs.zlib.ZOutputStream)checkSelf(l);
			System.Byte[] a1;
			// The buffer comes from slot 2 and the two integers from slots 3 and 4, handed on as
			// given. Any bounds checking is left to ZOutputStream.Write, and whatever it throws
			// comes back through error.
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
	static public int finish(System.IntPtr l) {
		try {
			ComponentAce.Compression.Libs.zlib.ZOutputStream self=(ComponentAce.Compression.Libs.zlib.ZOutputStream)checkSelf(l);
			// finish, end, Close and Flush are each bound as separate calls, and this binding
			// imposes no order among them. Any sequence the stream needs must be kept by the Lua
			// caller.
			self.finish();
			pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int end(System.IntPtr l) {
		try {
			ComponentAce.Compression.Libs.zlib.ZOutputStream self=(ComponentAce.Compression.Libs.zlib.ZOutputStream)checkSelf(l);
			self.end();
			pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int Close(System.IntPtr l) {
		try {
			ComponentAce.Compression.Libs.zlib.ZOutputStream self=(ComponentAce.Compression.Libs.zlib.ZOutputStream)checkSelf(l);
			self.Close();
			pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int Flush(System.IntPtr l) {
		try {
			ComponentAce.Compression.Libs.zlib.ZOutputStream self=(ComponentAce.Compression.Libs.zlib.ZOutputStream)checkSelf(l);
			self.Flush();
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
			ComponentAce.Compression.Libs.zlib.ZOutputStream self=(ComponentAce.Compression.Libs.zlib.ZOutputStream)checkSelf(l);
			System.Byte[] a1;
			checkArray(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			System.Int32 a3;
			checkType(l,4,out a3);
			// The integer that Read returns is pushed after true, giving two results.
			var ret=self.Read(a1,a2,a3);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int SetLength(System.IntPtr l) {
		try {
			ComponentAce.Compression.Libs.zlib.ZOutputStream self=(ComponentAce.Compression.Libs.zlib.ZOutputStream)checkSelf(l);
			System.Int64 a1;
			checkType(l,2,out a1);
			self.SetLength(a1);
			pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int Seek(System.IntPtr l) {
		try {
			ComponentAce.Compression.Libs.zlib.ZOutputStream self=(ComponentAce.Compression.Libs.zlib.ZOutputStream)checkSelf(l);
			System.Int64 a1;
			checkType(l,2,out a1);
			System.IO.SeekOrigin a2;
			// checkEnum reads slot 3 as a System.IO.SeekOrigin, and the long position that Seek
			// returns is pushed as the second value.
			checkEnum(l,3,out a2);
			var ret=self.Seek(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_FlushMode(System.IntPtr l) {
		try {
			ComponentAce.Compression.Libs.zlib.ZOutputStream self=(ComponentAce.Compression.Libs.zlib.ZOutputStream)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.FlushMode);
			return 2;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_FlushMode(System.IntPtr l) {
		try {
			ComponentAce.Compression.Libs.zlib.ZOutputStream self=(ComponentAce.Compression.Libs.zlib.ZOutputStream)checkSelf(l);
			System.Int32 v;
			// FlushMode is read from Lua as an Int32 and assigned without any check in this
			// binding.
			checkType(l,2,out v);
			self.FlushMode=v;
			pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_TotalIn(System.IntPtr l) {
		try {
			ComponentAce.Compression.Libs.zlib.ZOutputStream self=(ComponentAce.Compression.Libs.zlib.ZOutputStream)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.TotalIn);
			return 2;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_TotalOut(System.IntPtr l) {
		try {
			ComponentAce.Compression.Libs.zlib.ZOutputStream self=(ComponentAce.Compression.Libs.zlib.ZOutputStream)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.TotalOut);
			return 2;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_CanRead(System.IntPtr l) {
		try {
			ComponentAce.Compression.Libs.zlib.ZOutputStream self=(ComponentAce.Compression.Libs.zlib.ZOutputStream)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.CanRead);
			return 2;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_CanSeek(System.IntPtr l) {
		try {
			ComponentAce.Compression.Libs.zlib.ZOutputStream self=(ComponentAce.Compression.Libs.zlib.ZOutputStream)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.CanSeek);
			return 2;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_CanWrite(System.IntPtr l) {
		try {
			ComponentAce.Compression.Libs.zlib.ZOutputStream self=(ComponentAce.Compression.Libs.zlib.ZOutputStream)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.CanWrite);
			return 2;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_Length(System.IntPtr l) {
		try {
			ComponentAce.Compression.Libs.zlib.ZOutputStream self=(ComponentAce.Compression.Libs.zlib.ZOutputStream)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Length);
			return 2;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_Position(System.IntPtr l) {
		try {
			ComponentAce.Compression.Libs.zlib.ZOutputStream self=(ComponentAce.Compression.Libs.zlib.ZOutputStream)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Position);
			return 2;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_Position(System.IntPtr l) {
		try {
			ComponentAce.Compression.Libs.zlib.ZOutputStream self=(ComponentAce.Compression.Libs.zlib.ZOutputStream)checkSelf(l);
			System.Int64 v;
			// Position is taken as an Int64, so offsets beyond the Int32 range reach the stream
			// without being cut down.
			checkType(l,2,out v);
			self.Position=v;
			pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	static public void reg(System.IntPtr l) {
		// Lua sees the short name ZOutputStream, not the full namespace path.
		getTypeTable(l,"ZOutputStream");
		addMember(l,WriteByte);
		addMember(l,Write);
		addMember(l,finish);
		addMember(l,end);
		addMember(l,Close);
		addMember(l,Flush);
		addMember(l,Read);
		addMember(l,SetLength);
		addMember(l,Seek);
		addMember(l, "FlushMode", get_FlushMode, set_FlushMode, true);
		// Properties registered with a null setter can't be assigned from Lua: TotalIn, TotalOut,
		// CanRead, CanSeek, CanWrite and Length. Only FlushMode and Position have setters.
		addMember(l, "TotalIn", get_TotalIn, null, true);
		addMember(l, "TotalOut", get_TotalOut, null, true);
		addMember(l, "CanRead", get_CanRead, null, true);
		addMember(l, "CanSeek", get_CanSeek, null, true);
		addMember(l, "CanWrite", get_CanWrite, null, true);
		addMember(l, "Length", get_Length, null, true);
		addMember(l, "Position", get_Position, set_Position, true);
		// Installs constructor as the way Lua creates new objects and names System.IO.Stream as
		// the parent type. The constructor accepts only the argc values 2 and 3 checked above.
		createTypeMetatable(l,constructor, typeof(ComponentAce.Compression.Libs.zlib.ZOutputStream),typeof(System.IO.Stream));
	}
}
