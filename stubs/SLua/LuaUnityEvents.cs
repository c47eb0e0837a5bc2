// Stand-in for the SLua runtime (on KeraLua): the Lua members (AddListener, RemoveListener, Invoke) of UnityEvent,
// UnityEvent<string> and UnityEvent<string,string>, which the runtime's own binder registers.
using System;
using LuaInterface;
using UnityEngine.Events;

namespace SLua
{
	[LuaBinder(0)]
	public class BindUnityEvents
	{
		public static Action<IntPtr>[] GetBindList() => new Action<IntPtr>[] { LuaUnityEvent.reg, LuaUnityEvent_string.reg, LuaUnityEvent_string_string.reg };

		internal static int Call(IntPtr l, Action body)
		{
			try { body(); LuaObject.pushValue(l, true); return 1; }
			catch (Exception e) { return LuaObject.error(l, e); }
		}

		internal static void Reg(IntPtr l, string name, Type type, LuaCSFunction add, LuaCSFunction remove, LuaCSFunction invoke)
		{
			LuaObject.getTypeTable(l, name);
			LuaObject.addMember(l, add);
			LuaObject.addMember(l, remove);
			LuaObject.addMember(l, invoke);
			LuaObject.createTypeMetatable(l, null, type);
		}
	}

	public class LuaUnityEvent : LuaObject
	{
		static UnityAction Action(IntPtr l) { LuaDelegation.checkDelegate(l, 2, out UnityAction a); return a; }
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int AddListener(IntPtr l) => BindUnityEvents.Call(l, () => ((UnityEvent)checkSelf(l)).AddListener(Action(l)));
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int RemoveListener(IntPtr l) => BindUnityEvents.Call(l, () => ((UnityEvent)checkSelf(l)).RemoveListener(Action(l)));
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int Invoke(IntPtr l) => BindUnityEvents.Call(l, () => ((UnityEvent)checkSelf(l)).Invoke());
		static public void reg(IntPtr l) => BindUnityEvents.Reg(l, "UnityEngine.Events.UnityEvent", typeof(UnityEvent), AddListener, RemoveListener, Invoke);
	}

	public class LuaUnityEvent_string : LuaObject
	{
		static UnityAction<string> Action(IntPtr l) { LuaDelegation.checkDelegate(l, 2, out UnityAction<string> a); return a; }
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int AddListener(IntPtr l) => BindUnityEvents.Call(l, () => ((UnityEvent<string>)checkSelf(l)).AddListener(Action(l)));
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int RemoveListener(IntPtr l) => BindUnityEvents.Call(l, () => ((UnityEvent<string>)checkSelf(l)).RemoveListener(Action(l)));
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int Invoke(IntPtr l) => BindUnityEvents.Call(l, () => { checkType(l, 2, out string a1); ((UnityEvent<string>)checkSelf(l)).Invoke(a1); });
		static public void reg(IntPtr l) => BindUnityEvents.Reg(l, "UnityEngine.Events.UnityEvent_string", typeof(UnityEvent<string>), AddListener, RemoveListener, Invoke);
	}

	public class LuaUnityEvent_string_string : LuaObject
	{
		static UnityAction<string, string> Action(IntPtr l) { LuaDelegation.checkDelegate(l, 2, out UnityAction<string, string> a); return a; }
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int AddListener(IntPtr l) => BindUnityEvents.Call(l, () => ((UnityEvent<string, string>)checkSelf(l)).AddListener(Action(l)));
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int RemoveListener(IntPtr l) => BindUnityEvents.Call(l, () => ((UnityEvent<string, string>)checkSelf(l)).RemoveListener(Action(l)));
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int Invoke(IntPtr l) => BindUnityEvents.Call(l, () => { checkType(l, 2, out string a1); checkType(l, 3, out string a2); ((UnityEvent<string, string>)checkSelf(l)).Invoke(a1, a2); });
		static public void reg(IntPtr l) => BindUnityEvents.Reg(l, "UnityEngine.Events.UnityEvent_string_string", typeof(UnityEvent<string, string>), AddListener, RemoveListener, Invoke);
	}
}
