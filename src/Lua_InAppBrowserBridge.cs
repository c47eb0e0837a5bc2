/*
 * Lets Lua read and replace the event hooks of an InAppBrowserBridge component. It covers three
 * delegate-typed callbacks and two UnityEvent fields. Getters return (true, current value).
 * Setters take the component from checkSelf and the new value from slot 2, then return only true.
 * No constructor is registered, so Lua can only work with a bridge instance obtained elsewhere.
 */
using System;
using UnityEngine;
using SLua;
using LuaInterface;
public class Lua_InAppBrowserBridge : LuaObject {
	public Lua_InAppBrowserBridge() {}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_onJSCallback(IntPtr l) {
		try{
			InAppBrowserBridge self=(InAppBrowserBridge)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onJSCallback);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_onJSCallback(IntPtr l) {
		try {
			InAppBrowserBridge self=(InAppBrowserBridge)checkSelf(l);
			// checkType must turn argument 2 into an InAppBrowserBridge.BrowserLoadingCallback;
			// onBrowserFinishedLoading uses this same delegate type.
			InAppBrowserBridge.BrowserLoadingCallback v;
			checkType(l,2,out v);
			self.onJSCallback=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_onBrowserFinishedLoading(IntPtr l) {
		try{
			InAppBrowserBridge self=(InAppBrowserBridge)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onBrowserFinishedLoading);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_onBrowserFinishedLoading(IntPtr l) {
		try {
			InAppBrowserBridge self=(InAppBrowserBridge)checkSelf(l);
			InAppBrowserBridge.BrowserLoadingCallback v;
			checkType(l,2,out v);
			self.onBrowserFinishedLoading=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_onBrowserFinishedLoadingWithError(IntPtr l) {
		try{
			InAppBrowserBridge self=(InAppBrowserBridge)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onBrowserFinishedLoadingWithError);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_onBrowserFinishedLoadingWithError(IntPtr l) {
		try {
			InAppBrowserBridge self=(InAppBrowserBridge)checkSelf(l);
			// This field uses BrowserLoadingWithErrorCallback, a different delegate type from the
			// other two callbacks, so checkType converts to a different target here.
			InAppBrowserBridge.BrowserLoadingWithErrorCallback v;
			checkType(l,2,out v);
			self.onBrowserFinishedLoadingWithError=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_onBrowserClosed(IntPtr l) {
		try{
			InAppBrowserBridge self=(InAppBrowserBridge)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onBrowserClosed);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_onBrowserClosed(IntPtr l) {
		try {
			InAppBrowserBridge self=(InAppBrowserBridge)checkSelf(l);
			// Assigning swaps the whole UnityEvent object. Listeners attached to the previous
			// instance are no longer reachable through onBrowserClosed, so adding a listener to
			// the event returned by the getter is the way to keep the existing ones.
			UnityEngine.Events.UnityEvent v;
			checkType(l,2,out v);
			self.onBrowserClosed=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_onAndroidBackButtonPressed(IntPtr l) {
		try{
			InAppBrowserBridge self=(InAppBrowserBridge)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onAndroidBackButtonPressed);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_onAndroidBackButtonPressed(IntPtr l) {
		try {
			InAppBrowserBridge self=(InAppBrowserBridge)checkSelf(l);
			UnityEngine.Events.UnityEvent v;
			checkType(l,2,out v);
			self.onAndroidBackButtonPressed=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"InAppBrowserBridge");
		addMember(l,"onJSCallback",get_onJSCallback,set_onJSCallback,true);
		addMember(l,"onBrowserFinishedLoading",get_onBrowserFinishedLoading,set_onBrowserFinishedLoading,true);
		addMember(l,"onBrowserFinishedLoadingWithError",get_onBrowserFinishedLoadingWithError,set_onBrowserFinishedLoadingWithError,true);
		addMember(l,"onBrowserClosed",get_onBrowserClosed,set_onBrowserClosed,true);
		addMember(l,"onAndroidBackButtonPressed",get_onAndroidBackButtonPressed,set_onAndroidBackButtonPressed,true);
		// Passes null as the constructor and UnityEngine.MonoBehaviour as the parent type, so no
		// Lua-side creation function is registered for this component.
		createTypeMetatable(l,null, typeof(InAppBrowserBridge),typeof(UnityEngine.MonoBehaviour));
	}
}
