// Stand-in for the SLua runtime (on KeraLua): LuaObject, the statics the generated Lua_* wrappers call, plus the attributes and LuaDLL calls they name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;
using LuaInterface;

namespace LuaInterface
{
	public delegate int LuaCSFunction(IntPtr l);

	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type t) { }
	}

	public static class LuaDLL
	{
		public static int lua_gettop(IntPtr l) => Lua.FromIntPtr(l).GetTop();
		public static void lua_pop(IntPtr l, int n) => Lua.FromIntPtr(l).Pop(n);
		public static void lua_pushstring(IntPtr l, string s) => SLua.LuaObject.pushStr(Lua.FromIntPtr(l), s);
	}
}

namespace SLua
{
	public class CustomLuaClassAttribute : Attribute { }
	public class StaticExportAttribute : Attribute { }
	public class LuaBinderAttribute : Attribute
	{
		public int order;
		public LuaBinderAttribute(int order) { this.order = order; }
	}

	// Wrapper convention: a function returns true and its results, or false and a message; the
	// Lua-side wrapper (LuaState's prelude) raises the message as a Lua error.
	public class LuaObject
	{
		static readonly object No = new object();
		static readonly Dictionary<(object, System.Reflection.MethodInfo), KeraLua.LuaFunction> keep = new Dictionary<(object, System.Reflection.MethodInfo), KeraLua.LuaFunction>();

		internal static string str(Lua L, int i) => Encoding.UTF8.GetString(L.ToBuffer(i, false));
		internal static void pushStr(Lua L, string s) => L.PushBuffer(Encoding.UTF8.GetBytes(s));
		internal static string key(Type t) => t.FullName ?? t.Name;

		internal static void pushFn(Lua L, LuaCSFunction f)
		{
			if (!keep.TryGetValue((f.Target, f.Method), out var k))
				keep[(f.Target, f.Method)] = k = new KeraLua.LuaFunction(f);
			L.PushCFunction(k);
		}

		// Calls the prelude's function f with the nargs values on top; a Lua error becomes an exception.
		internal static void callR(Lua L, string f, int nargs, int nres)
		{
			L.GetField(LuaRegistry.Index, "slua");
			L.GetField(-1, f);
			L.Remove(-2);
			L.Insert(-nargs - 1);
			pcall(L, nargs, nres);
		}

		internal static void pcall(Lua L, int nargs, int nres)
		{
			if (L.PCall(nargs, nres, 0) == LuaStatus.OK) return;
			var m = L.IsStringOrNumber(-1) ? str(L, -1) : "(error object is a " + L.TypeName(-1) + " value)";
			L.Pop(1);
			throw new Exception(m);
		}

		public static void pushValue(IntPtr l, object o) => push(Lua.FromIntPtr(l), o);

		internal static void push(Lua L, object o)
		{
			switch (o)
			{
				case null: L.PushNil(); return;
				case bool b: L.PushBoolean(b); return;
				case string s: pushStr(L, s); return;
				case LuaVar v: L.RawGetInteger(LuaRegistry.Index, v.r); return;
			}
			var tc = (o as IConvertible)?.GetTypeCode() ?? TypeCode.Object;
			if (tc >= TypeCode.SByte && tc <= TypeCode.UInt64) L.PushInteger(Convert.ToInt64(o));
			else if (tc >= TypeCode.Single && tc <= TypeCode.Decimal) L.PushNumber(Convert.ToDouble(o));
			else pushObj(L, o);
		}

		// An object is a userdata holding a handle; the same object gives the same userdata while it lives.
		static void pushObj(Lua L, object o)
		{
			var st = LuaState.get(L.Handle);
			L.RawGetInteger(LuaRegistry.Index, st.cache);
			if (st.ids.TryGetValue(o, out int h))
			{
				if (L.RawGetInteger(-1, h) == LuaType.UserData) { L.Remove(-2); return; }
				L.Pop(1);
			}
			h = ++st.next;
			st.objs[h] = o;
			st.ids[o] = h;
			Marshal.WriteInt32(L.NewUserData(4), h);
			int mt = 0;
			for (var t = o.GetType(); !st.mts.TryGetValue(t, out mt); t = t.BaseType) { }
			if (o is IList && mt == st.mts[typeof(object)]) mt = st.mts[typeof(Array)];
			L.RawGetInteger(LuaRegistry.Index, mt);
			L.SetMetaTable(-2);
			L.PushCopy(-1);
			L.RawSetInteger(-3, h);
			L.Remove(-2);
		}

		internal static object obj(Lua L, int i)
		{
			if (L.Type(i) != LuaType.UserData || !L.GetMetaTable(i)) return null;
			pushStr(L, "__cs");
			L.RawGet(-2);
			bool ours = L.ToBoolean(-1);
			L.Pop(2);
			return ours && LuaState.get(L.Handle).objs.TryGetValue(Marshal.ReadInt32(L.ToUserData(i)), out var o) ? o : null;
		}

		// Converts the Lua value at i to t; No when it does not fit. probe: only test, create nothing.
		internal static object conv(Lua L, int i, Type t, bool probe = false)
		{
			i = L.AbsIndex(i);
			bool any = t == typeof(object);
			switch (L.Type(i))
			{
				case LuaType.None:
				case LuaType.Nil: return t.IsValueType ? No : null;
				case LuaType.Boolean: return any || t == typeof(bool) ? (object)L.ToBoolean(i) : No;
				case LuaType.Number:
					object n = L.IsInteger(i) ? (object)L.ToInteger(i) : L.ToNumber(i);
					if (any) return n;
					if (t == typeof(string)) return Convert.ToString(n, CultureInfo.InvariantCulture);
					var tc = Type.GetTypeCode(t);
					if (tc < TypeCode.SByte || tc > TypeCode.Decimal) return No;
					try { return t.IsEnum ? Enum.ToObject(t, Convert.ToInt64(n)) : Convert.ChangeType(n, t, CultureInfo.InvariantCulture); }
					catch when (probe) { return No; }
				case LuaType.String:
					if (t == typeof(byte[])) return L.ToBuffer(i, false);
					return any || t == typeof(string) ? str(L, i) : No;
				case LuaType.Function:
					if (any || t == typeof(LuaFunction)) return probe ? t : new LuaFunction(L, i);
					return !typeof(Delegate).IsAssignableFrom(t) ? No : probe ? t : LuaDelegation.make(L, i, t);
				case LuaType.Table:
					if (any || t == typeof(LuaTable)) return probe ? t : new LuaTable(L, i);
					if (t.IsArray) return probe ? t : array(L, i, t.GetElementType());
					var ga = t.IsGenericType ? t.GetGenericArguments() : null;
					var dt = ga?.Length == 2 ? typeof(Dictionary<,>).MakeGenericType(ga) : null;
					if (dt == null || !t.IsAssignableFrom(dt)) return No;
					if (probe) return t;
					var d = (IDictionary)Activator.CreateInstance(dt);
					L.PushNil();
					while (L.Next(i)) { d[need(L, -2, ga[0])] = need(L, -1, ga[1]); L.Pop(1); }
					return d;
				case LuaType.UserData:
					var o = obj(L, i);
					if (o != null && t.IsInstanceOfType(o)) return o;
					break;
			}
			return any ? null : No;
		}

		internal static object need(Lua L, int i, Type t)
		{
			var v = conv(L, i, t);
			if (v != No) return v;
			throw new Exception((i > 0 ? "argument #" + i + ": " : "") + "expected " + t.Name + ", got " + (obj(L, i)?.GetType().Name ?? L.TypeName(i)));
		}

		// A Lua table as a 1-based sequence, copied into a new array.
		static Array array(Lua L, int i, Type et)
		{
			var a = Array.CreateInstance(et, (int)L.RawLen(i));
			for (int k = 0; k < a.Length; k++)
			{
				L.RawGetInteger(i, k + 1);
				a.SetValue(need(L, -1, et), k);
				L.Pop(1);
			}
			return a;
		}

		public static void pushEnum(IntPtr l, int v) => Lua.FromIntPtr(l).PushInteger(v);

		public static object checkSelf(IntPtr l)
		{
			var L = Lua.FromIntPtr(l);
			return obj(L, 1) ?? throw new Exception("expected an object at #1, got " + L.TypeName(1) + " (call methods with ':')");
		}

		public static void checkType<T>(IntPtr l, int p, out T v) => v = (T)need(Lua.FromIntPtr(l), p, typeof(T));
		public static void checkEnum<T>(IntPtr l, int p, out T v) => checkType(l, p, out v);
		public static void checkValueType<T>(IntPtr l, int p, out T v) => checkType(l, p, out v);
		// A Lua table is copied, an array userdata is the array itself, a Lua string gives byte[].
		public static void checkArray<T>(IntPtr l, int p, out T[] v) => checkType(l, p, out v);

		public static void checkParams<T>(IntPtr l, int p, out T[] v)
		{
			var L = Lua.FromIntPtr(l);
			v = new T[Math.Max(0, L.GetTop() - p + 1)];
			for (int k = 0; k < v.Length; k++) v[k] = (T)need(L, p + k, typeof(T));
		}

		public static bool matchType(IntPtr l, int total, int from, params Type[] ts)
		{
			if (total != from + ts.Length - 1) return false;
			var L = Lua.FromIntPtr(l);
			for (int k = 0; k < ts.Length; k++)
				if (conv(L, from + k, ts[k], true) == No) return false;
			return true;
		}

		public static int error(IntPtr l, Exception e) => error(l, e.Message);

		public static int error(IntPtr l, string msg)
		{
			var L = Lua.FromIntPtr(l);
			L.PushBoolean(false);
			pushStr(L, msg);
			return 2;
		}

		// Registration: getTypeTable pushes a class record, addMember fills it, createTypeMetatable
		// pops it and makes the type table reachable from Lua under its dotted name.
		public static void getTypeTable(IntPtr l, string name)
		{
			var L = Lua.FromIntPtr(l);
			L.NewTable();
			pushStr(L, name);
			L.SetField(-2, "name");
			foreach (var s in new[] { "s", "i", "sg", "ss", "ig", "is" }) { L.NewTable(); L.SetField(-2, s); }
		}

		static void put(Lua L, string sub, string name, LuaCSFunction f)
		{
			if (f == null) return;
			L.GetField(-1, sub);
			pushStr(L, name);
			pushFn(L, f);
			L.RawSet(-3);
			L.Pop(1);
		}

		// A function named X_s is the static X; any other is an instance method.
		public static void addMember(IntPtr l, LuaCSFunction f)
		{
			var n = f.Method.Name;
			bool st = n.EndsWith("_s");
			put(Lua.FromIntPtr(l), st ? "s" : "i", st ? n.Substring(0, n.Length - 2) : n, f);
		}

		public static void addMember(IntPtr l, string name, LuaCSFunction get, LuaCSFunction set, bool isInstance)
		{
			var L = Lua.FromIntPtr(l);
			put(L, isInstance ? "ig" : "sg", name, get);
			put(L, isInstance ? "is" : "ss", name, set);
		}

		public static void addMember(IntPtr l, int v, string name)
		{
			var L = Lua.FromIntPtr(l);
			pushStr(L, name);
			L.PushInteger(v);
			L.RawSet(-3);
		}

		public static void createTypeMetatable(IntPtr l, LuaCSFunction ctor, Type t) => createTypeMetatable(l, ctor, t, null);

		public static void createTypeMetatable(IntPtr l, LuaCSFunction ctor, Type t, Type parent)
		{
			var L = Lua.FromIntPtr(l);
			if (ctor != null) { pushFn(L, ctor); L.SetField(-2, "ctor"); }
			if (parent != null) { pushStr(L, key(parent)); L.SetField(-2, "parent"); }
			pushStr(L, key(t));
			callR(L, "reg", 2, 1);
			LuaState.get(l).mts[t] = L.Ref(LuaRegistry.Index);
		}

		// Leaves the (global, maybe dotted) enum table on the stack for addMember(l, value, name).
		public static void getEnumTable(IntPtr l, string name)
		{
			var L = Lua.FromIntPtr(l);
			pushStr(L, name);
			callR(L, "global", 1, 1);
		}
	}
}
