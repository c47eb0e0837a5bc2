/// <summary>
/// Makes AppLoader reachable from Lua through SLua. reg builds the type table and adds TempPopup
/// with both a getter and a setter. It adds three static delegate members that have only setters,
/// and it links the metatable to MonoBehaviour without a Lua constructor. Each callback pushes true
/// before any result, returns how many values it pushed, and routes exceptions through error(l,e).
/// </summary>
public class Lua_AppLoader : SLua.LuaObject {
	public Lua_AppLoader() {
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_TempPopup(System.IntPtr l) {
		try {
			AppLoader self=(AppLoader)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.TempPopup);
			return 2;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_TempPopup(System.IntPtr l) {
		try {
			AppLoader self=(AppLoader)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.TempPopup=v;
			pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_onApplicationFocus(System.IntPtr l) {
		try {
			System.Action<System.Boolean> v;
			// checkDelegate reads the Lua value at slot 2 and returns which operation is wanted: 0
			// replaces the static delegate, 1 appends v and 2 removes v. Any other code leaves the
			// field untouched, yet the callback still pushes true.
			int op=SLua.LuaDelegation.checkDelegate(l,2,out v);
			if(op==0){
				AppLoader.onApplicationFocus=v;
			}
			else if(op==1){
				AppLoader.onApplicationFocus+=v;
			}
			else if(op==2){
				AppLoader.onApplicationFocus-=v;
			}
			pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_onApplicationPause(System.IntPtr l) {
		try {
			System.Action<System.Boolean> v;
			int op=SLua.LuaDelegation.checkDelegate(l,2,out v);
			if(op==0){
				AppLoader.onApplicationPause=v;
			}
			else if(op==1){
				AppLoader.onApplicationPause+=v;
			}
			else if(op==2){
				AppLoader.onApplicationPause-=v;
			}
			pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_onApplicationQuit(System.IntPtr l) {
		try {
			System.Action v;
			int op=SLua.LuaDelegation.checkDelegate(l,2,out v);
			if(op==0){
				AppLoader.onApplicationQuit=v;
			}
			else if(op==1){
				// Delegate.Combine and Remove here do what += and -= do above. Combining onto a
				// null field yields v alone, and removing a handler that isn't in the list leaves
				// the list unchanged.
				AppLoader.onApplicationQuit=(System.Action)System.Delegate.Combine(AppLoader.onApplicationQuit, v);
			}
			else if(op==2){
				AppLoader.onApplicationQuit=(System.Action)System.Delegate.Remove(AppLoader.onApplicationQuit, v);
			}
			pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	static public void reg(System.IntPtr l) {
		getTypeTable(l,"AppLoader");
		addMember(l, "TempPopup", get_TempPopup, set_TempPopup, true);

		// Passing null as the getter makes these members assignable but not readable from Lua, and
		// the final false differs from TempPopup's true.
		addMember(l, "onApplicationFocus", null, set_onApplicationFocus,false);

		addMember(l, "onApplicationPause", null, set_onApplicationPause,false);

		addMember(l, "onApplicationQuit", null, set_onApplicationQuit,false);
		createTypeMetatable(l,null, typeof(AppLoader),typeof(UnityEngine.MonoBehaviour));
	}
}
