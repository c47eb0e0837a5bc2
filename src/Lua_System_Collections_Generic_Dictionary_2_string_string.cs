/*
 * Wraps Dictionary<string,string> for Lua, the type that AdsEventLogger's logging calls take. It
 * offers a constructor for an empty dictionary, instance getItem, setItem, Add, ContainsKey and
 * Remove, and a read-only Count. Each instance function casts slot 1 to the dictionary, reads the
 * key from slot 2 and any value from slot 3, and pushes true before any result; dictionary
 * exceptions go to error.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_System_Collections_Generic_Dictionary_2_string_string : SLua.LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<System.String,System.String> o;
			o=new System.Collections.Generic.Dictionary<System.String,System.String>();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// The indexer, called as d:getItem(key) and d:setItem(key,value). A missing key throws, and the
	/// exception comes back as a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int getItem(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<System.String,System.String> self=(System.Collections.Generic.Dictionary<System.String,System.String>)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			var ret=self[a1];
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int setItem(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<System.String,System.String> self=(System.Collections.Generic.Dictionary<System.String,System.String>)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			// The indexer adds a missing key or overwrites an existing one; setting "k" to "x" and
			// then to "y" leaves one entry, "k" holding "y".
			self[a1]=a2;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Add(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<System.String,System.String> self=(System.Collections.Generic.Dictionary<System.String,System.String>)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			// Unlike setItem, Add throws when the key is already there.
			self.Add(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ContainsKey(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<System.String,System.String> self=(System.Collections.Generic.Dictionary<System.String,System.String>)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			// ContainsKey lets a script test for a key before getItem, which would otherwise raise
			// a Lua error.
			var ret=self.ContainsKey(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Remove(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<System.String,System.String> self=(System.Collections.Generic.Dictionary<System.String,System.String>)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			// Remove pushes false, not an error, when the key is absent, and true when it removed
			// an entry.
			var ret=self.Remove(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Count(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<System.String,System.String> self=(System.Collections.Generic.Dictionary<System.String,System.String>)checkSelf(l);
			pushValue(l,true);
			// Count reflects distinct keys: after Add("a","1") and setItem("b","2"), Count is 2,
			// and a later setItem on "a" leaves it at 2.
			pushValue(l,self.Count);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		// Lua code refers to this type by this flattened name, not by the C# generic syntax.
		getTypeTable(l,"System.Collections.Generic.Dictionary_2_string_string");
		addMember(l,getItem);
		addMember(l,setItem);
		addMember(l,Add);
		addMember(l,ContainsKey);
		addMember(l,Remove);
		// Count is an instance property with no setter, hence the null setter and the true flag.
		addMember(l,"Count",get_Count,null,true);
		createTypeMetatable(l,constructor, typeof(System.Collections.Generic.Dictionary<System.String,System.String>));
	}
}
