/*
 * Lets Lua create and drive the event raised when a snap ends. A Lua function can be attached or
 * detached as a listener, and Invoke fires the event with a ScrollRectSnapEndEventStruct. The
 * constructor takes no arguments, and reg names UnityEvent<ScrollRectSnapEndEventStruct> as the
 * parent type.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_UnityEngine_UI_Extensions_ScrollRectSnapEndHandler : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			UnityEngine.UI.Extensions.ScrollRectSnapEndHandler o;
			o=new UnityEngine.UI.Extensions.ScrollRectSnapEndHandler();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddListener(IntPtr l) {
		try {
			UnityEngine.UI.Extensions.ScrollRectSnapEndHandler self=(UnityEngine.UI.Extensions.ScrollRectSnapEndHandler)checkSelf(l);
			UnityEngine.Events.UnityAction<UnityEngine.UI.Extensions.ScrollRectSnapEndEventStruct> a1;
			// checkDelegate turns the Lua function in slot 2 into a UnityAction that receives the
			// event struct.
			LuaDelegation.checkDelegate(l,2,out a1);
			self.AddListener(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RemoveListener(IntPtr l) {
		try {
			UnityEngine.UI.Extensions.ScrollRectSnapEndHandler self=(UnityEngine.UI.Extensions.ScrollRectSnapEndHandler)checkSelf(l);
			UnityEngine.Events.UnityAction<UnityEngine.UI.Extensions.ScrollRectSnapEndEventStruct> a1;
			LuaDelegation.checkDelegate(l,2,out a1);
			// UnityEvent.RemoveListener does nothing for a delegate it does not hold, so passing a
			// Lua function that was never added removes nothing and still reports success.
			self.RemoveListener(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Invoke(IntPtr l) {
		try {
			UnityEngine.UI.Extensions.ScrollRectSnapEndHandler self=(UnityEngine.UI.Extensions.ScrollRectSnapEndHandler)checkSelf(l);
			UnityEngine.UI.Extensions.ScrollRectSnapEndEventStruct a1;
			// The struct is read from slot 2, and the event's registered listeners run with it.
			checkType(l,2,out a1);
			self.Invoke(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"UnityEngine.UI.Extensions.ScrollRectSnapEndHandler");
		addMember(l,AddListener);
		addMember(l,RemoveListener);
		addMember(l,Invoke);
		createTypeMetatable(l,constructor, typeof(UnityEngine.UI.Extensions.ScrollRectSnapEndHandler),typeof(UnityEngine.Events.UnityEvent<UnityEngine.UI.Extensions.ScrollRectSnapEndEventStruct>));
	}
}
