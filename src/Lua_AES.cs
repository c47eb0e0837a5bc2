/*
 * Exposes AES's static Encrypt and Decrypt to Lua under the table name AES. Each reads a string
 * from slot 1 and a byte array from slot 2, then pushes true followed by the returned bytes, so a
 * call yields two values. Any exception is passed to error instead of escaping into the Lua
 * runtime.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_AES : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Encrypt_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.Byte[] a2;
			checkArray(l,2,out a2);
			System.Byte[] ret=AES.Encrypt(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Decrypt_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.Byte[] a2;
			checkArray(l,2,out a2);
			System.Byte[] ret=AES.Decrypt(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"AES");
		addMember(l,Encrypt_s);
		addMember(l,Decrypt_s);
		createTypeMetatable(l,null, typeof(AES));
	}
}
