/*
 * Exposes the static Kochava.Tracker and Kochava.Tracker.Config APIs to Lua through SLua, with one
 * wrapper class each. Every wrapper reads its arguments from stack slot 1 upward and forwards them
 * to the matching static call. It then pushes true and any string result, returning the number of
 * values pushed, and passes exceptions to error. Overloaded calls choose a branch by argument
 * count and type, and push false with a message when nothing fits. Both reg methods pass null
 * where other wrappers pass a constructor.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_Kochava_Tracker : SLua.LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Initialize_s(IntPtr l) {
		try {
			
				Kochava.Tracker.Initialize();
				pushValue(l,true);
				return 1;
			
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetAttributionHandler_s(IntPtr l) {
		try {
			
				Kochava.AttributionCallbackDelegate arg0;
				// checkDelegate converts the Lua value in slot 1 into a
				// Kochava.AttributionCallbackDelegate, so a Lua function can be installed as the
				// attribution handler.
				LuaDelegation.checkDelegate(l,1,out arg0);
				Kochava.Tracker.SetAttributionHandler(arg0);
				pushValue(l,true);
				return 1;
			
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SendEvent_s(IntPtr l) {
		try {
			// Branches are tried in order: a single Kochava.Event, then a single string, then any
			// two arguments. For example, SendEvent("LevelComplete") fails the first test and
			// takes the string branch. SendEvent("Purchase", "{}") has argc 2 and takes the third.
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l, argc, 1, typeof(Kochava.Event))){
				Kochava.Event arg0;
				checkType(l, 1, out arg0);
				Kochava.Tracker.SendEvent(arg0);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l, argc, 1, typeof(string))){
				System.String arg0;
				checkType(l, 1, out arg0);
				Kochava.Tracker.SendEvent(arg0);
				pushValue(l,true);
				return 1;
			}
			else if(argc == 2){
				System.String arg0;
				checkType(l, 1, out arg0);
				System.String arg1;
				checkType(l, 2, out arg1);
				Kochava.Tracker.SendEvent(arg0,arg1);
				pushValue(l,true);
				return 1;
			}
			// Reached with zero arguments, with three or more, or with one argument of another
			// type. The caller gets false and this message instead of an exception.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SendDeepLink_s(IntPtr l) {
		try {
			
				System.String arg0;
				checkType(l, 1, out arg0);
				System.String arg1;
				checkType(l, 2, out arg1);
				Kochava.Tracker.SendDeepLink(arg0,arg1);
				pushValue(l,true);
				return 1;
			
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetAttribution_s(IntPtr l) {
		try {
			
				// Getters of this shape return two values to Lua: true, then the string from
				// Kochava.Tracker.
				System.String ret = Kochava.Tracker.GetAttribution();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetDeviceId_s(IntPtr l) {
		try {
			
				System.String ret = Kochava.Tracker.GetDeviceId();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetAppLimitAdTracking_s(IntPtr l) {
		try {
			
				System.Boolean arg0;
				checkType(l, 1, out arg0);
				Kochava.Tracker.SetAppLimitAdTracking(arg0);
				pushValue(l,true);
				return 1;
			
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetIdentityLink_s(IntPtr l) {
		try {
			
				// checkType converts the value in slot 1 into a Dictionary<string,string> before
				// SetIdentityLink receives it.
				System.Collections.Generic.Dictionary<string,string> arg0;
				checkType(l, 1, out arg0);
				Kochava.Tracker.SetIdentityLink(arg0);
				pushValue(l,true);
				return 1;
			
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetVersion_s(IntPtr l) {
		try {
			
				System.String ret = Kochava.Tracker.GetVersion();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddPushToken_s(IntPtr l) {
		try {
			// A string token is tried before a byte array, so a Lua string takes the first branch.
			// A byte array is read with checkArray instead of checkType.
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l, argc, 1, typeof(string))){
				System.String arg0;
				checkType(l, 1, out arg0);
				Kochava.Tracker.AddPushToken(arg0);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l, argc, 1, typeof(byte[]))){
				System.Byte[] arg0;
				checkArray(l, 1, out arg0);
				Kochava.Tracker.AddPushToken(arg0);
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
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RemovePushToken_s(IntPtr l) {
		try {
			// Same dispatch as AddPushToken_s, ending in RemovePushToken with either a string or a
			// byte array.
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l, argc, 1, typeof(string))){
				System.String arg0;
				checkType(l, 1, out arg0);
				Kochava.Tracker.RemovePushToken(arg0);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l, argc, 1, typeof(byte[]))){
				System.Byte[] arg0;
				checkArray(l, 1, out arg0);
				Kochava.Tracker.RemovePushToken(arg0);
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
	static public void reg(IntPtr l) {
		getTypeTable(l,"Kochava.Tracker");
		addMember(l,Initialize_s);
		addMember(l,SetAttributionHandler_s);
		addMember(l,SendEvent_s);
		addMember(l,SendDeepLink_s);
		addMember(l,GetAttribution_s);
		addMember(l,GetDeviceId_s);
		addMember(l,SetAppLimitAdTracking_s);
		addMember(l,SetIdentityLink_s);
		addMember(l,GetVersion_s);
		addMember(l,AddPushToken_s);
		addMember(l,RemovePushToken_s);
		// null stands where Lua_LINEGameSDK passes its constructor, and this class defines none.
		createTypeMetatable(l,null, typeof(Kochava.Tracker));
	}
}

public class Lua_Kochava_Tracker_Config : SLua.LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetAppGuid_s(IntPtr l) {
		try {
			
				System.String arg0;
				checkType(l, 1, out arg0);
				Kochava.Tracker.Config.SetAppGuid(arg0);
				pushValue(l,true);
				return 1;
			
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetPartnerName_s(IntPtr l) {
		try {
			
				System.String arg0;
				checkType(l, 1, out arg0);
				Kochava.Tracker.Config.SetPartnerName(arg0);
				pushValue(l,true);
				return 1;
			
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetLogLevel_s(IntPtr l) {
		try {
			
				Kochava.DebugLogLevel arg0;
				// The log level arrives as an integer, and checkEnum turns it into
				// Kochava.DebugLogLevel.
				checkEnum(l, 1, out arg0);
				Kochava.Tracker.Config.SetLogLevel(arg0);
				pushValue(l,true);
				return 1;
			
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetAppLimitAdTracking_s(IntPtr l) {
		try {
			
				System.Boolean arg0;
				checkType(l, 1, out arg0);
				Kochava.Tracker.Config.SetAppLimitAdTracking(arg0);
				pushValue(l,true);
				return 1;
			
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetRetrieveAttribution_s(IntPtr l) {
		try {
			
				System.Boolean arg0;
				checkType(l, 1, out arg0);
				Kochava.Tracker.Config.SetRetrieveAttribution(arg0);
				pushValue(l,true);
				return 1;
			
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetCustomKeyValuePair_s(IntPtr l) {
		try {
			
				System.String arg0;
				checkType(l, 1, out arg0);
				System.Object arg1;
				// The value is read as System.Object rather than as a specific type, which leaves
				// its kind for SetCustomKeyValuePair to handle.
				checkType(l, 2, out arg1);
				Kochava.Tracker.Config.SetCustomKeyValuePair(arg0,arg1);
				pushValue(l,true);
				return 1;
			
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		// Registers the Config table under the dotted name "Kochava.Tracker.Config", separately
		// from the Tracker table. It holds the six setters and no constructor.
		getTypeTable(l,"Kochava.Tracker.Config");
		addMember(l,SetAppGuid_s);
		addMember(l,SetPartnerName_s);
		addMember(l,SetLogLevel_s);
		addMember(l,SetAppLimitAdTracking_s);
		addMember(l,SetRetrieveAttribution_s);
		addMember(l,SetCustomKeyValuePair_s);
		createTypeMetatable(l,null, typeof(Kochava.Tracker.Config));
	}
}
