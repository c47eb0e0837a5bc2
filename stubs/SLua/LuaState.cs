// Stand-in for the SLua runtime (on KeraLua): the Lua state, LuaSvr, LuaTable, LuaFunction and LuaDelegation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using KeraLua;

namespace SLua
{
	/// <summary>
	/// Unlike SLua's LuaState, this one has no doString, doFile or global indexer, so Lua code runs
	/// here only through LuaSvr.start, LuaFunction.call and the require searcher.
	/// </summary>
	public class LuaState
	{
		public delegate byte[] LoaderDelegate(string fn);
		// Gives the bytes of a script by name ("Common/App"), or null when there is none.
		public static LoaderDelegate loaderDelegate;

		static readonly Dictionary<IntPtr, LuaState> all = new Dictionary<IntPtr, LuaState>();
		static readonly KeraLua.LuaFunction gcF = gc, strF = tostring, agetF = aget, asetF = aset, alenF = alen, loadF = load, rgetF = rget, rcallF = rcall;

		internal readonly Lua L;
		internal readonly Dictionary<int, object> objs = new Dictionary<int, object>();
		internal readonly Dictionary<object, int> ids = new Dictionary<object, int>(new RefEq());
		internal readonly Dictionary<Type, int> mts = new Dictionary<Type, int>();
		internal readonly Dictionary<(IntPtr, Type), Delegate> dels = new Dictionary<(IntPtr, Type), Delegate>();
		internal int next, cache;

		class RefEq : IEqualityComparer<object>
		{
			public new bool Equals(object a, object b) => ReferenceEquals(a, b);
			public int GetHashCode(object o) => RuntimeHelpers.GetHashCode(o);
		}

		internal static LuaState get(IntPtr l) => all.TryGetValue(l, out var s) ? s : all[Lua.FromIntPtr(l).MainThread.Handle];

		internal LuaState()
		{
			L = new Lua();
			all[L.Handle] = this;
			if (L.LoadString(prelude, "@slua") != LuaStatus.OK) throw new Exception(L.ToString(-1));
			L.NewTable();
			foreach (var (n, f) in new[] { ("gc", gcF), ("tostring", strF), ("aget", agetF), ("aset", asetF), ("alen", alenF), ("load", loadF), ("rget", rgetF), ("rcall", rcallF) })
			{
				L.PushCFunction(f);
				L.SetField(-2, n);
			}
			LuaObject.pcall(L, 1, 1);
			L.PushCopy(-1);
			L.SetField((int)LuaRegistry.Index, "slua");
			L.GetField(-1, "objmt");
			mts[typeof(object)] = L.Ref(LuaRegistry.Index);
			L.GetField(-1, "arrmt");
			mts[typeof(Array)] = L.Ref(LuaRegistry.Index);
			L.GetField(-1, "cache");
			cache = L.Ref(LuaRegistry.Index);
			L.Pop(1);
		}

		static int gc(IntPtr l)
		{
			var st = get(l);
			int h = Marshal.ReadInt32(Lua.FromIntPtr(l).ToUserData(1));
			if (st.objs.TryGetValue(h, out var o))
			{
				st.objs.Remove(h);
				if (st.ids.TryGetValue(o, out var h2) && h2 == h) st.ids.Remove(o);
			}
			return 0;
		}

		static int tostring(IntPtr l)
		{
			var L = Lua.FromIntPtr(l);
			try { LuaObject.pushStr(L, LuaObject.obj(L, 1)?.ToString() ?? "null"); }
			catch (Exception e) { LuaObject.pushStr(L, e.Message); }
			return 1;
		}

		// Arrays, and lists with no type table, are indexed from 0, as in C#; #a is the length.
		static int aget(IntPtr l)
		{
			try
			{
				var a = (IList)LuaObject.checkSelf(l);
				LuaObject.checkType(l, 2, out int i);
				LuaObject.pushValue(l, true);
				LuaObject.pushValue(l, a[i]);
				return 2;
			}
			catch (Exception e) { return LuaObject.error(l, e); }
		}

		static int aset(IntPtr l)
		{
			try
			{
				var a = (IList)LuaObject.checkSelf(l);
				LuaObject.checkType(l, 2, out int i);
				a[i] = LuaObject.need(Lua.FromIntPtr(l), 3, a is Array ? a.GetType().GetElementType() : typeof(object));
				LuaObject.pushValue(l, true);
				return 1;
			}
			catch (Exception e) { return LuaObject.error(l, e); }
		}

		static int alen(IntPtr l)
		{
			var L = Lua.FromIntPtr(l);
			L.PushInteger((LuaObject.obj(L, 1) as IList)?.Count ?? 0);
			return 1;
		}

		// An object with no type table: rget(o, k) gives true and whether k names a public instance method,
		// else k's public field or property value; rcall(o, k, ...) calls the method whose parameters fit.
		static int rget(IntPtr l)
		{
			try
			{
				var o = LuaObject.checkSelf(l);
				LuaObject.checkType(l, 2, out string k);
				var t = o.GetType();
				var f = t.GetField(k, BindingFlags.Public | BindingFlags.Instance);
				var p = t.GetProperty(k, BindingFlags.Public | BindingFlags.Instance);
				LuaObject.pushValue(l, true);
				LuaObject.pushValue(l, f == null && p == null && t.GetMethods(BindingFlags.Public | BindingFlags.Instance).Any(m => m.Name == k));
				LuaObject.pushValue(l, f != null ? f.GetValue(o) : p?.GetValue(o));
				return 3;
			}
			catch (Exception e) { return LuaObject.error(l, e); }
		}

		static int rcall(IntPtr l)
		{
			try
			{
				var L = Lua.FromIntPtr(l);
				var o = LuaObject.checkSelf(l);
				LuaObject.checkType(l, 2, out string k);
				var m = o.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
					.FirstOrDefault(x => x.Name == k && LuaObject.matchType(l, L.GetTop(), 3, x.GetParameters().Select(p => p.ParameterType).ToArray()))
					?? throw new Exception("no method " + k + " in " + o.GetType().Name + " for these arguments");
				var r = m.Invoke(o, m.GetParameters().Select((p, i) => LuaObject.need(L, 3 + i, p.ParameterType)).ToArray());
				LuaObject.pushValue(l, true);
				if (m.ReturnType == typeof(void)) return 1;
				LuaObject.pushValue(l, r);
				return 2;
			}
			catch (TargetInvocationException e) { return LuaObject.error(l, e.InnerException); }
			catch (Exception e) { return LuaObject.error(l, e); }
		}

		// load(name): the chunk; nil and a message when there is no such script; false and a message when it doesn't load.
		static int load(IntPtr l)
		{
			var L = Lua.FromIntPtr(l);
			var n = LuaObject.str(L, 1).Replace('.', '/');
			try
			{
				var b = loaderDelegate?.Invoke(n);
				if (b == null) { L.PushNil(); LuaObject.pushStr(L, "no script '" + n + "'"); return 2; }
				if (L.LoadBuffer(b, "@" + n) == LuaStatus.OK) return 1;
			}
			catch (Exception e) { LuaObject.pushStr(L, e.Message); }
			L.PushBoolean(false);
			L.Insert(-2);
			return 2;
		}

		// Everything that may raise a Lua error runs here, in Lua; C# functions only return status.
		const string prelude = @"
local cs = ...
local R, classes = {}, {}
local function chk(ok, ...) if ok then return ... end error((...), 2) end
local function wrap(f) return f and function(...) return chk(f(...)) end end
local function look(c, s, k)
	while c do
		local v = c[s][k]
		if v ~= nil then return v end
		c = classes[c.parent]
	end
end
local function miss(c, g, k) error((look(c, g, k) and 'read-only property ' or 'no member ') .. tostring(k) .. ' in ' .. c.name, 3) end
function R.global(name)
	local t = _G
	for p in name:gmatch('[^.]+') do
		local n = rawget(t, p)
		if type(n) ~= 'table' then n = {} rawset(t, p, n) end
		t = n
	end
	return t
end
local function inst(c)
	return {__cs = true, __name = c.name, __gc = cs.gc, __tostring = cs.tostring,
		__index = function(o, k)
			local v = look(c, 'i', k)
			if v then return v end
			v = look(c, 'ig', k)
			if v then return v(o) end
		end,
		__newindex = function(o, k, v)
			local f = look(c, 'is', k)
			if f then return f(o, v) end
			miss(c, 'ig', k)
		end}
end
function R.reg(c, key)
	for _, s in ipairs{'s', 'i', 'sg', 'ss', 'ig', 'is'} do
		for k, f in pairs(c[s]) do c[s][k] = wrap(f) end
	end
	local ctor = wrap(c.ctor)
	classes[key] = c
	setmetatable(R.global(c.name), {
		__index = function(t, k)
			local v = look(c, 's', k)
			if v then return v end
			v = look(c, 'sg', k)
			if v then return v(t) end
		end,
		__newindex = function(t, k, v)
			local f = look(c, 'ss', k)
			if f then return f(t, v) end
			miss(c, 'sg', k)
		end,
		__call = function(t, ...)
			if not ctor then error(c.name .. ' has no constructor', 2) end
			return ctor(t, ...)
		end})
	return inst(c)
end
R.objmt = inst{name = 'object', s = {}, i = {}, sg = {}, ss = {}, ig = {}, is = {}}
R.objmt.__index = function(o, k)
	local m, v = chk(cs.rget(o, k))
	if m then return function(s, ...) return chk(cs.rcall(s, k, ...)) end end
	return v
end
R.arrmt = {__cs = true, __name = 'array', __gc = cs.gc, __tostring = cs.tostring, __index = wrap(cs.aget), __newindex = wrap(cs.aset), __len = cs.alen}
R.cache = setmetatable({}, {__mode = 'v'})
function R.get(t, k) return t[k] end
function R.start(n)
	local f, e = cs.load(n)
	if not f then error(e, 0) end
	return f(n)
end
package.searchers = {package.searchers[1], function(n)
	local f, e = cs.load(n)
	if f == false then error(e, 0) end
	return f or e
end}
return R
";
	}

	public class LuaSvr
	{
		public LuaState luaState;

		// A new state; runs every [LuaBinder] class's GetBindList (by its number), then complete.
		public void init(Action<int> tick, Action complete)
		{
			luaState = new LuaState();
			var me = typeof(LuaBinderAttribute).Assembly;
			var binds = AppDomain.CurrentDomain.GetAssemblies()
				.Where(a => a == me || !a.IsDynamic && a.GetReferencedAssemblies().Any(n => n.Name == me.GetName().Name))
				.SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
				.Select(t => (t, b: t.GetCustomAttribute<LuaBinderAttribute>())).Where(x => x.b != null).OrderBy(x => x.b.order)
				.SelectMany(x => (Action<IntPtr>[])x.t.GetMethod("GetBindList").Invoke(null, null)).ToList();
			for (int i = 0; i < binds.Count; i++)
			{
				binds[i](luaState.L.Handle);
				tick?.Invoke((i + 1) * 100 / binds.Count);
			}
			complete?.Invoke();
		}

		// Runs the script (through LuaState.loaderDelegate) and gives its first result.
		public object start(string main)
		{
			var L = luaState.L;
			int top = L.GetTop();
			try
			{
				LuaObject.pushStr(L, main);
				// This gives the first value returned by the script's chunk itself, unlike SLua,
				// whose start runs the file and then calls the script's global main function,
				// returning that call's result.
				LuaObject.callR(L, "start", 1, 1);
				return LuaObject.conv(L, -1, typeof(object));
			}
			finally { L.SetTop(top); }
		}
	}

	// A Lua value held from C# (a registry reference, kept for the state's lifetime).
	public abstract class LuaVar
	{
		/// <summary>
		/// Unlike SLua's LuaVar, which is IDisposable and releases its registry reference on
		/// Dispose, this one has no Dispose.
		/// </summary>
		internal readonly LuaState st;
		internal readonly int r;

		internal LuaVar(Lua L, int i)
		{
			st = LuaState.get(L.Handle);
			L.PushCopy(i);
			r = L.Ref(LuaRegistry.Index);
		}
	}

	public class LuaTable : LuaVar
	{
		internal LuaTable(Lua L, int i) : base(L, i) { }

		/// <summary>
		/// Only a string-key getter here, unlike SLua's LuaTable, which can also set values and
		/// take integer keys.
		/// </summary>
		public object this[string key]
		{
			get
			{
				var L = st.L;
				int top = L.GetTop();
				try
				{
					L.RawGetInteger(LuaRegistry.Index, r);
					LuaObject.pushStr(L, key);
					LuaObject.callR(L, "get", 2, 1);
					return LuaObject.conv(L, -1, typeof(object));
				}
				finally { L.SetTop(top); }
			}
		}
	}

	public class LuaFunction : LuaVar
	{
		internal LuaFunction(Lua L, int i) : base(L, i) { }

		// Calls in protected mode; a Lua error becomes an exception with the Lua message.
		public object call(params object[] args) => invoke(args, typeof(object));

		internal object invoke(object[] args, Type ret)
		{
			var L = st.L;
			int top = L.GetTop();
			try
			{
				L.CheckStack(args.Length + 2);
				L.RawGetInteger(LuaRegistry.Index, r);
				foreach (var a in args) LuaObject.push(L, a);
				LuaObject.pcall(L, args.Length, 1);
				return ret == typeof(void) ? null : LuaObject.need(L, -1, ret);
			}
			finally { L.SetTop(top); }
		}
	}

	public static class LuaDelegation
	{
		// A Lua function (op 0), {"+=", f} (op 1) or {"-=", f} (op 2); nil is null. The same function gives the same delegate.
		public static int checkDelegate<T>(IntPtr l, int p, out T d)
		{
			var L = Lua.FromIntPtr(l);
			if (L.Type(p) != LuaType.Table) { LuaObject.checkType(l, p, out d); return 0; }
			L.RawGetInteger(p, 1);
			var s = L.IsString(-1) ? LuaObject.str(L, -1) : null;
			L.Pop(1);
			int op = s == "+=" ? 1 : s == "-=" ? 2 : throw new Exception("expected a function, {'+=', f} or {'-=', f}");
			L.RawGetInteger(p, 2);
			try { d = (T)LuaObject.need(L, -1, typeof(T)); }
			finally { L.Pop(1); }
			return op;
		}

		internal static Delegate make(Lua L, int i, Type t)
		{
			var st = LuaState.get(L.Handle);
			var k = (L.ToPointer(i), t);
			if (st.dels.TryGetValue(k, out var d)) return d;
			var inv = t.GetMethod("Invoke");
			var ps = inv.GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
			Expression body = Expression.Call(Expression.Constant(new LuaFunction(L, i)),
				typeof(LuaFunction).GetMethod("invoke", BindingFlags.NonPublic | BindingFlags.Instance),
				Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))),
				Expression.Constant(inv.ReturnType));
			if (inv.ReturnType != typeof(void)) body = Expression.Convert(body, inv.ReturnType);
			return st.dels[k] = Expression.Lambda(t, body, ps).Compile();
		}
	}
}
