/*
 * Exposes the Http class to Lua through SLua. Each static function reads its arguments from the
 * Lua stack, calls the matching Http member, pushes true followed by any result, and returns how
 * many values it pushed. Any exception is turned into a Lua error by error(l, e), so a failing
 * call never returns the success flag. reg ties these functions, the property getters and the
 * constructor into the Http type table and its metatable.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using SLua;

public class Lua_Http : LuaObject
{
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int constructor(IntPtr l)
	{
		try
		{
			int argc = LuaDLL.lua_gettop(l);
			Http http;
			if(argc == 2)
			{
				string url;
				checkType(l, 2, out url);
				http = new Http(url);
				pushValue(l, true);
				pushValue(l, (object)http);
				return 2;
			}
			if(argc == 3)
			{
				string url;
				checkType(l, 2, out url);
				Dictionary<string, string> headers;
				checkType(l, 3, out headers);
				http = new Http(url, headers);
				pushValue(l, true);
				pushValue(l, (object)http);
				return 2;
			}
			if(argc == 4)
			{
				string url;
				checkType(l, 2, out url);
				byte[] data;
				// In this overload slot 3 is the request body and slot 4 the headers, so the
				// headers come last here but sit in slot 3 in the two-argument form.
				checkArray(l, 3, out data);
				Dictionary<string, string> headers;
				checkType(l, 4, out headers);
				http = new Http(url, data, headers);
				pushValue(l, true);
				pushValue(l, (object)http);
				return 2;
			}
			return error(l, "New object failed.");
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetCookies(IntPtr l)
	{
		try
		{
			// checkSelf takes slot 1 as the Http instance, so the cookie string is read from slot
			// 2. If slot 1 holds some other type, the cast throws and the catch block reports it.
			var self = (Http)checkSelf(l);
			string cookiesStr;
			checkType(l, 2, out cookiesStr);
			self.SetCookies(cookiesStr);
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Request(IntPtr l)
	{
		try
		{
			var self = (Http)checkSelf(l);
			self.Request();
			// Request yields nothing for Lua, so only the success flag is pushed and the count is
			// 1.
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int EndRequestStream(IntPtr l)
	{
		try
		{
			var self = (Http)checkSelf(l);
			IAsyncResult ar;
			// The async handle Lua passes in slot 2 is forwarded unchanged to Http's completion
			// method.
			checkType(l, 2, out ar);
			self.EndRequestStream(ar);
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int EndRequest(IntPtr l)
	{
		try
		{
			var self = (Http)checkSelf(l);
			IAsyncResult ar;
			checkType(l, 2, out ar);
			self.EndRequest(ar);
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetHeader(IntPtr l)
	{
		try
		{
			var self = (Http)checkSelf(l);
			string headerField;
			checkType(l, 2, out headerField);
			List<string> headers = self.GetHeader(headerField);
			pushValue(l, true);
			// The cast to object selects the general pushValue overload for the returned list.
			pushValue(l, (object)headers);
			return 2;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Dispose(IntPtr l)
	{
		try
		{
			var self = (Http)checkSelf(l);
			self.Dispose();
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isDone(IntPtr l)
	{
		try
		{
			var self = (Http)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.isDone);
			return 2;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_error(IntPtr l)
	{
		try
		{
			var self = (Http)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.error);
			return 2;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_text(IntPtr l)
	{
		try
		{
			var self = (Http)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.text);
			return 2;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_bytes(IntPtr l)
	{
		try
		{
			var self = (Http)checkSelf(l);
			pushValue(l, true);
			// The cast to Array routes the byte data through the array overload of pushValue
			// rather than the object one.
			pushValue(l, (Array)self.bytes);
			return 2;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_ContentLength(IntPtr l)
	{
		try
		{
			var self = (Http)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.ContentLength);
			return 2;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_stream(IntPtr l)
	{
		try
		{
			var self = (Http)checkSelf(l);
			pushValue(l, true);
			pushValue(l, (object)self.stream);
			return 2;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	public static void reg(IntPtr l)
	{
		getTypeTable(l, "Http");
		addMember(l, SetCookies);
		addMember(l, Request);
		addMember(l, EndRequestStream);
		addMember(l, EndRequest);
		addMember(l, GetHeader);
		addMember(l, Dispose);
		// A getter with a null setter makes each property read-only from Lua. The true flag marks
		// it as a per-object member, unlike the false used for the SDK's static fields.
		addMember(l, "isDone", get_isDone, null, true);
		addMember(l, "error", get_error, null, true);
		addMember(l, "text", get_text, null, true);
		addMember(l, "bytes", get_bytes, null, true);
		addMember(l, "ContentLength", get_ContentLength, null, true);
		addMember(l, "stream", get_stream, null, true);
		// Attaches the constructor above, so Lua calls of Http(...) go through its argument-count
		// dispatch.
		createTypeMetatable(l, constructor, typeof(Http));
	}
}
