/*
 * Binds HttpHandler for Lua with a no-argument constructor and two read-only instance properties,
 * stream and contentLength; each getter pushes true and then the value.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_HttpHandler : LuaObject
{
	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int constructor(IntPtr l)
	{
		try
		{
			var handler = new HttpHandler();
			pushValue(l, true);
			pushValue(l, (object)handler);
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
			var self = (HttpHandler)checkSelf(l);
			pushValue(l, true);
			pushValue(l, (object)self.stream);
			return 2;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_contentLength(IntPtr l)
	{
		try
		{
			var self = (HttpHandler)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.contentLength);
			return 2;
		}
		catch(Exception e)
		{
			return error(l, e);
		}
	}

	public static void reg(IntPtr l)
	{
		getTypeTable(l, "HttpHandler");
		addMember(l, "stream", get_stream, null, true);
		addMember(l, "contentLength", get_contentLength, null, true);
		// The extra type argument names DownloadHandlerScript as the parent type. Lookups that are
		// not found on this table then fall through to that type's bindings.
		createTypeMetatable(l, constructor, typeof(HttpHandler), typeof(UnityEngine.Networking.DownloadHandlerScript));
	}
}
