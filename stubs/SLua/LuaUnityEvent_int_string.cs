// Stand-in for the SLua runtime (on KeraLua): the Lua members of UnityEvent<int,string> (AddListener, RemoveListener, Invoke).
using System;
using LuaInterface;
using UnityEngine.Events;

namespace SLua
{
	public class LuaUnityEvent_int_string : LuaObject
	{
		static UnityAction<int, string> Action(IntPtr l) { LuaDelegation.checkDelegate(l, 2, out UnityAction<int, string> a); return a; }
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int AddListener(IntPtr l) => BindUnityEvents.Call(l, () => ((UnityEvent<int, string>)checkSelf(l)).AddListener(Action(l)));
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int RemoveListener(IntPtr l) => BindUnityEvents.Call(l, () => ((UnityEvent<int, string>)checkSelf(l)).RemoveListener(Action(l)));
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int Invoke(IntPtr l) => BindUnityEvents.Call(l, () => { checkType(l, 2, out int a1); checkType(l, 3, out string a2); ((UnityEvent<int, string>)checkSelf(l)).Invoke(a1, a2); });

		// Registered for UnityEvent<int,string> itself and under this class, which wrappers name as the parent.
		static public void reg(IntPtr l)
		{
			foreach (var t in new[] { typeof(UnityEvent<int, string>), typeof(LuaUnityEvent_int_string) })
				BindUnityEvents.Reg(l, "UnityEngine.Events.UnityEvent_int_string", t, AddListener, RemoveListener, Invoke);
		}
	}
}
