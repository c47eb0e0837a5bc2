/*
 * Exposes TermArgument to Lua: a constructor taking a type and a string, static factories String,
 * Term, Int and Double, an instance SetArguments, and read-write Type, Value and Arguments
 * properties. Constructor arguments start at slot 2 after the type table, static factories read
 * from slot 1, and instance members read self from slot 1.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_TermArgument : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			TermArgument o;
			eTermArgumentType a1;
			// The eTermArgumentType arrives as its number, and Value follows as a string at slot
			// 3.
			checkEnum(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			o=new TermArgument(a1,a2);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int String_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			TermArgument ret=TermArgument.String(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Term_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			TermArgument ret=TermArgument.Term(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Int_s(IntPtr l) {
		try {
			System.Int64 a1;
			// Int takes an Int64, so integers beyond the Int32 range pass through; Double reads a
			// double at the same slot.
			checkType(l,1,out a1);
			TermArgument ret=TermArgument.Int(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Double_s(IntPtr l) {
		try {
			System.Double a1;
			checkType(l,1,out a1);
			TermArgument ret=TermArgument.Double(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetArguments(IntPtr l) {
		try {
			TermArgument self=(TermArgument)checkSelf(l);
			TermArgument[] a1;
			// checkParams collects every argument from slot 2 on into one TermArgument array, so
			// scripts pass the child arguments as separate values.
			checkParams<TermArgument>(l,2,out a1);
			self.SetArguments(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Type(IntPtr l) {
		try {
			TermArgument self=(TermArgument)checkSelf(l);
			pushValue(l,true);
			// The enum goes back to Lua as its integer value through pushEnum, the same form that
			// checkEnum accepts in set_Type.
			pushEnum(l,(int)self.Type);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Type(IntPtr l) {
		try {
			TermArgument self=(TermArgument)checkSelf(l);
			eTermArgumentType v;
			checkEnum(l,2,out v);
			self.Type=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Value(IntPtr l) {
		try {
			TermArgument self=(TermArgument)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Value);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Value(IntPtr l) {
		try {
			TermArgument self=(TermArgument)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.Value=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Arguments(IntPtr l) {
		try {
			TermArgument self=(TermArgument)checkSelf(l);
			pushValue(l,true);
			// Arguments is pushed through the Array overload; set_Arguments below takes a whole
			// array at slot 2, unlike SetArguments, which takes the items as separate arguments.
			pushValue(l,(Array)self.Arguments);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Arguments(IntPtr l) {
		try {
			TermArgument self=(TermArgument)checkSelf(l);
			TermArgument[] v;
			checkArray(l,2,out v);
			self.Arguments=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"TermArgument");
		addMember(l,String_s);
		addMember(l,Term_s);
		addMember(l,Int_s);
		addMember(l,Double_s);
		addMember(l,SetArguments);
		// Type, Value and Arguments each have a getter and a setter and the instance flag true.
		addMember(l,"Type",get_Type,set_Type,true);
		addMember(l,"Value",get_Value,set_Value,true);
		addMember(l,"Arguments",get_Arguments,set_Arguments,true);
		createTypeMetatable(l,constructor, typeof(TermArgument));
	}
}
