// Stand-in for the SLua runtime (on KeraLua): the Lua members of UnityEvent<int,string> (AddListener, RemoveListener, Invoke).
using System;
using LuaInterface;
using UnityEngine.Events;

namespace SLua
{
	public class LuaUnityEvent_int_string : LuaObject
	{
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int AddListener(IntPtr l)
		{
			try
			{
				var self = (UnityEvent<int, string>)checkSelf(l);
				LuaDelegation.checkDelegate(l, 2, out UnityAction<int, string> a);
				self.AddListener(a);
				pushValue(l, true);
				return 1;
			}
			catch (Exception e) { return error(l, e); }
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int RemoveListener(IntPtr l)
		{
			try
			{
				var self = (UnityEvent<int, string>)checkSelf(l);
				LuaDelegation.checkDelegate(l, 2, out UnityAction<int, string> a);
				self.RemoveListener(a);
				pushValue(l, true);
				return 1;
			}
			catch (Exception e) { return error(l, e); }
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int Invoke(IntPtr l)
		{
			try
			{
				var self = (UnityEvent<int, string>)checkSelf(l);
				checkType(l, 2, out int a1);
				checkType(l, 3, out string a2);
				self.Invoke(a1, a2);
				pushValue(l, true);
				return 1;
			}
			catch (Exception e) { return error(l, e); }
		}

		// Registered for UnityEvent<int,string> itself and under this class, which wrappers name as the parent.
		static public void reg(IntPtr l)
		{
			foreach (var t in new[] { typeof(UnityEvent<int, string>), typeof(LuaUnityEvent_int_string) })
			{
				getTypeTable(l, "UnityEngine.Events.UnityEvent_int_string");
				addMember(l, AddListener);
				addMember(l, RemoveListener);
				addMember(l, Invoke);
				createTypeMetatable(l, null, t);
			}
		}
	}
}
