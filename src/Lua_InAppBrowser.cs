/*
 * Exposes the static InAppBrowser API to Lua: opening URLs, local files or HTML, querying and
 * closing the browser, running JavaScript and clearing the cache. Because every wrapped method is
 * static, arguments start at stack slot 1 and there is no self object. Three of the methods choose
 * a C# overload from the Lua argument count. The rest read a fixed argument list.
 */
using System;
using UnityEngine;
using SLua;
using LuaInterface;
public class Lua_InAppBrowser : LuaObject {
	public Lua_InAppBrowser() {}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			InAppBrowser o;
			o=new InAppBrowser();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int OpenURL_s(IntPtr l) {
		try {
			int argc=LuaDLL.lua_gettop(l);
			if(argc==1){
				System.String a1;
				checkType(l,1,out a1);
				InAppBrowser.OpenURL(a1);
				pushValue(l,true);
				return 1;
			}
			else if(argc==2){
				System.String a1;
				checkType(l,1,out a1);
				DisplayOptions a2;
				// DisplayOptions is read with checkValueType rather than checkType, since this
				// path expects a value-type argument.
				checkValueType(l,2,out a2);
				InAppBrowser.OpenURL(a1,a2);
				pushValue(l,true);
				return 1;
			}
			// With zero or three-plus arguments nothing is called. Lua gets false plus a message
			// string as a normal two-value return, not a raised error.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int OpenLocalFile_s(IntPtr l) {
		try {
			int argc=LuaDLL.lua_gettop(l);
			if(argc==1){
				System.String a1;
				checkType(l,1,out a1);
				InAppBrowser.OpenLocalFile(a1);
				pushValue(l,true);
				return 1;
			}
			else if(argc==2){
				System.String a1;
				checkType(l,1,out a1);
				DisplayOptions a2;
				checkValueType(l,2,out a2);
				InAppBrowser.OpenLocalFile(a1,a2);
				pushValue(l,true);
				return 1;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int LoadHTML_s(IntPtr l) {
		try {
			int argc=LuaDLL.lua_gettop(l);
			if(argc==1){
				System.String a1;
				checkType(l,1,out a1);
				InAppBrowser.LoadHTML(a1);
				pushValue(l,true);
				return 1;
			}
			else if(argc==2){
				System.String a1;
				checkType(l,1,out a1);
				DisplayOptions a2;
				checkValueType(l,2,out a2);
				InAppBrowser.LoadHTML(a1,a2);
				pushValue(l,true);
				return 1;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int IsInAppBrowserOpened_s(IntPtr l) {
		try {
				System.Boolean o;
				o=InAppBrowser.IsInAppBrowserOpened();
				pushValue(l,true);
				pushValue(l,o);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int CloseBrowser_s(IntPtr l) {
		try {
			InAppBrowser.CloseBrowser();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int ExecuteJS_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			InAppBrowser.ExecuteJS(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int ClearCache_s(IntPtr l) {
		try {
			InAppBrowser.ClearCache();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Registers the wrappers by delegate alone, with no name strings or getter/setter pairs, then
	/// creates the metatable with constructor and no parent type.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"InAppBrowser");
		addMember(l,OpenURL_s);
		addMember(l,OpenLocalFile_s);
		addMember(l,LoadHTML_s);
		addMember(l,IsInAppBrowserOpened_s);
		addMember(l,CloseBrowser_s);
		addMember(l,ExecuteJS_s);
		addMember(l,ClearCache_s);
		createTypeMetatable(l,constructor, typeof(InAppBrowser));
	}
}
