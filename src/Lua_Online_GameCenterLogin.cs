/*
 * Exposes Online.GameCenterLogin to Lua under its dotted name: static Generate, Authenticate with
 * a bool callback, and two write-only delegate fields, funcSucceed and funcFailed. Each setter
 * reads its Lua function from slot 2 and assigns, adds or removes it according to the code
 * checkDelegate returns.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_Online_GameCenterLogin : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Generate_s(IntPtr l) {
		try {
			Online.GameCenterLogin.Generate();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Authenticate_s(IntPtr l) {
		try {
			System.Action<System.Boolean> a1;
			LuaDelegation.checkDelegate(l,1,out a1);
			Online.GameCenterLogin.Authenticate(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_funcSucceed(IntPtr l) {
		try {
			// The Lua function is wrapped as the class's own DelegateSucceeded type, so its
			// arguments follow that delegate's signature rather than an Action's.
			Online.GameCenterLogin.DelegateSucceeded v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0){
				Online.GameCenterLogin.funcSucceed=v;
			}
			else if(op==1){
				Online.GameCenterLogin.funcSucceed+=v;
			}
			else if(op==2){
				Online.GameCenterLogin.funcSucceed-=v;
			}
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_funcFailed(IntPtr l) {
		try {
			Online.GameCenterLogin.DelegateFailed v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0){
				Online.GameCenterLogin.funcFailed=v;
			}
			else if(op==1){
				Online.GameCenterLogin.funcFailed+=v;
			}
			else if(op==2){
				Online.GameCenterLogin.funcFailed-=v;
			}
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Online.GameCenterLogin");
		addMember(l,Generate_s);
		addMember(l,Authenticate_s);
		// Both delegates have setters only, so scripts can attach handlers but cannot read or
		// invoke them.
		addMember(l,"funcSucceed",null,set_funcSucceed,false);
		addMember(l,"funcFailed",null,set_funcFailed,false);
		createTypeMetatable(l,null, typeof(Online.GameCenterLogin));
	}
}
