/*
 * Wraps an existing ScrollRectSnap component for Lua: snapping by index or by one step either way,
 * the three drag handlers, and the Speed and OnSnapEnd properties, all reached through checkSelf
 * on slot 1. reg passes no constructor, so instances reach Lua already made on the C# side. reg
 * names MonoBehaviour as the parent type. Each wrapper pushes true first and returns the count of
 * values pushed, and any exception is returned through error(l, e).
 */
using System;
using LuaInterface;
using SLua;

public class Lua_UnityEngine_UI_Extensions_ScrollRectSnap : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SnapTo(IntPtr l) {
		try {
			UnityEngine.UI.Extensions.ScrollRectSnap self=(UnityEngine.UI.Extensions.ScrollRectSnap)checkSelf(l);
			System.Int32 a1;
			// The index arrives as a Lua number converted to Int32; this wrapper applies no range
			// check, so how an out-of-range index behaves is decided by SnapTo itself.
			checkType(l,2,out a1);
			self.SnapTo(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SnapNext(IntPtr l) {
		try {
			UnityEngine.UI.Extensions.ScrollRectSnap self=(UnityEngine.UI.Extensions.ScrollRectSnap)checkSelf(l);
			self.SnapNext();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SnapPrev(IntPtr l) {
		try {
			UnityEngine.UI.Extensions.ScrollRectSnap self=(UnityEngine.UI.Extensions.ScrollRectSnap)checkSelf(l);
			self.SnapPrev();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnBeginDrag(IntPtr l) {
		try {
			UnityEngine.UI.Extensions.ScrollRectSnap self=(UnityEngine.UI.Extensions.ScrollRectSnap)checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			// The drag handlers read their PointerEventData from slot 2, so Lua can forward event
			// data it already holds into the component's drag handling.
			checkType(l,2,out a1);
			self.OnBeginDrag(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnDrag(IntPtr l) {
		try {
			UnityEngine.UI.Extensions.ScrollRectSnap self=(UnityEngine.UI.Extensions.ScrollRectSnap)checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			checkType(l,2,out a1);
			self.OnDrag(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnEndDrag(IntPtr l) {
		try {
			UnityEngine.UI.Extensions.ScrollRectSnap self=(UnityEngine.UI.Extensions.ScrollRectSnap)checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			checkType(l,2,out a1);
			self.OnEndDrag(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Speed(IntPtr l) {
		try {
			UnityEngine.UI.Extensions.ScrollRectSnap self=(UnityEngine.UI.Extensions.ScrollRectSnap)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Speed);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Speed(IntPtr l) {
		try {
			UnityEngine.UI.Extensions.ScrollRectSnap self=(UnityEngine.UI.Extensions.ScrollRectSnap)checkSelf(l);
			System.Single v;
			// Speed is a float, so a Lua number is converted to Single here.
			checkType(l,2,out v);
			self.Speed=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_OnSnapEnd(IntPtr l) {
		try {
			UnityEngine.UI.Extensions.ScrollRectSnap self=(UnityEngine.UI.Extensions.ScrollRectSnap)checkSelf(l);
			pushValue(l,true);
			// The event object itself is pushed, so Lua can attach callbacks to it through the
			// ScrollRectSnapEndHandler wrapper's AddListener.
			pushValue(l,self.OnSnapEnd);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_OnSnapEnd(IntPtr l) {
		try {
			UnityEngine.UI.Extensions.ScrollRectSnap self=(UnityEngine.UI.Extensions.ScrollRectSnap)checkSelf(l);
			UnityEngine.UI.Extensions.ScrollRectSnapEndHandler v;
			// v must be a ScrollRectSnapEndHandler object, not a Lua function; to react from Lua,
			// add a listener on the handler returned by the getter.
			checkType(l,2,out v);
			self.OnSnapEnd=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"UnityEngine.UI.Extensions.ScrollRectSnap");
		addMember(l,SnapTo);
		addMember(l,SnapNext);
		addMember(l,SnapPrev);
		addMember(l,OnBeginDrag);
		addMember(l,OnDrag);
		addMember(l,OnEndDrag);
		addMember(l,"Speed",get_Speed,set_Speed,true);
		addMember(l,"OnSnapEnd",get_OnSnapEnd,set_OnSnapEnd,true);
		createTypeMetatable(l,null, typeof(UnityEngine.UI.Extensions.ScrollRectSnap),typeof(UnityEngine.MonoBehaviour));
	}
}
