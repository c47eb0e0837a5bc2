/*
 * Exposes part of UnityWebRequest to Lua: a constructor taking a URL and an optional method,
 * SendWebRequest, Dispose, a read-write downloadHandler, and read-only isDone and error. Each
 * wrapper pushes true ahead of its results and returns how many values it pushed. An exception
 * inside a wrapper is turned by error(l, e) into a returned failure rather than propagating out of
 * the callback. reg installs constructor as the type's factory, so Lua can only construct a
 * request after reg has run.
 */
using System;
using LuaInterface;
using SLua;

/// <summary>
/// Lua bindings for UnityWebRequest, the request an HttpHandler downloads through: set
/// downloadHandler, call SendWebRequest, then poll isDone and error.
/// </summary>
public class Lua_UnityEngine_Networking_UnityWebRequest : SLua.LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			// argc counts the type table in slot 1: 2 takes the url alone, 3 adds the method.
			int argc = LuaDLL.lua_gettop(l);
			UnityEngine.Networking.UnityWebRequest o;
			if(argc==2){
				System.String a1;
				checkType(l,2,out a1);
				o=new UnityEngine.Networking.UnityWebRequest(a1);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(argc==3){
				System.String a1;
				checkType(l,2,out a1);
				System.String a2;
				checkType(l,3,out a2);
				o=new UnityEngine.Networking.UnityWebRequest(a1,a2);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			// Any other count lands here, including a call with nothing beyond the type table
			// (argc 1), since no parameterless form is bound.
			return error(l,"New object failed.");
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SendWebRequest(IntPtr l) {
		try {
			UnityEngine.Networking.UnityWebRequest self=(UnityEngine.Networking.UnityWebRequest)checkSelf(l);
			// SendWebRequest starts the transfer and returns its async operation, pushed as the
			// second result; the wrapper itself does not wait for completion.
			var ret=self.SendWebRequest();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Dispose(IntPtr l) {
		try {
			UnityEngine.Networking.UnityWebRequest self=(UnityEngine.Networking.UnityWebRequest)checkSelf(l);
			self.Dispose();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_downloadHandler(IntPtr l) {
		try {
			UnityEngine.Networking.UnityWebRequest self=(UnityEngine.Networking.UnityWebRequest)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.downloadHandler);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_downloadHandler(IntPtr l) {
		try {
			UnityEngine.Networking.UnityWebRequest self=(UnityEngine.Networking.UnityWebRequest)checkSelf(l);
			UnityEngine.Networking.DownloadHandler v;
			// A value in slot 2 that is not a DownloadHandler makes checkType throw before the
			// assignment runs, so the request keeps its previous handler.
			checkType(l,2,out v);
			self.downloadHandler=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isDone(IntPtr l) {
		try {
			UnityEngine.Networking.UnityWebRequest self=(UnityEngine.Networking.UnityWebRequest)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isDone);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_error(IntPtr l) {
		try {
			UnityEngine.Networking.UnityWebRequest self=(UnityEngine.Networking.UnityWebRequest)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.error);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"UnityEngine.Networking.UnityWebRequest");
		addMember(l,SendWebRequest);
		addMember(l,Dispose);
		addMember(l,"downloadHandler",get_downloadHandler,set_downloadHandler,true);
		// Passing null as the setter leaves isDone, and error below, readable but not assignable
		// from Lua; the final true registers both on instances.
		addMember(l,"isDone",get_isDone,null,true);
		addMember(l,"error",get_error,null,true);
		createTypeMetatable(l,constructor, typeof(UnityEngine.Networking.UnityWebRequest));
	}
}
