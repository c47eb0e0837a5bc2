/*
 * Exposes AdsEventLogger to Lua: two static logging calls and seven read-only static values whose
 * names combine Facebook, GooglePlay and Appsflyer. Both logging calls take an event name and a
 * string-to-string dictionary, and logEvent also takes an integer; they push only true. Each
 * getter pushes true and then the current value, returning 2.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_AdsEventLogger : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int logEventAndroid_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.Collections.Generic.Dictionary<System.String,System.String> a2;
			// Slot 2 holds a Dictionary<string,string>; the Dictionary_2_string_string binding
			// gives scripts a constructor for that type.
			checkType(l,2,out a2);
			AdsEventLogger.logEventAndroid(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int logEvent_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.Collections.Generic.Dictionary<System.String,System.String> a2;
			checkType(l,2,out a2);
			System.Int32 a3;
			// logEvent differs from logEventAndroid only by this Int32 at slot 3, which goes to
			// AdsEventLogger unchanged.
			checkType(l,3,out a3);
			AdsEventLogger.logEvent(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Each getter reads the static member anew on every call, so Lua sees any later change to it
	/// rather than a value captured at registration.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Facebook(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AdsEventLogger.Facebook);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GooglePlay(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AdsEventLogger.GooglePlay);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Appsflyer(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AdsEventLogger.Appsflyer);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_FacebookGoogleplay(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AdsEventLogger.FacebookGoogleplay);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_FacebookAppsflyer(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AdsEventLogger.FacebookAppsflyer);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GoogleplayAppsflyer(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AdsEventLogger.GoogleplayAppsflyer);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_FacebookGoogleplayAppsflyer(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,AdsEventLogger.FacebookGoogleplayAppsflyer);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"AdsEventLogger");
		addMember(l,logEventAndroid_s);
		addMember(l,logEvent_s);
		// Each property is registered with a getter, no setter and the final flag false, which
		// every static property in these bindings uses; instance properties such as Stream.Length
		// pass true.
		addMember(l,"Facebook",get_Facebook,null,false);
		addMember(l,"GooglePlay",get_GooglePlay,null,false);
		addMember(l,"Appsflyer",get_Appsflyer,null,false);
		addMember(l,"FacebookGoogleplay",get_FacebookGoogleplay,null,false);
		addMember(l,"FacebookAppsflyer",get_FacebookAppsflyer,null,false);
		addMember(l,"GoogleplayAppsflyer",get_GoogleplayAppsflyer,null,false);
		addMember(l,"FacebookGoogleplayAppsflyer",get_FacebookGoogleplayAppsflyer,null,false);
		createTypeMetatable(l,null, typeof(AdsEventLogger));
	}
}
