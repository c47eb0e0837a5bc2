using System;

namespace SLua {
	/// <summary>
	/// The number passed to LuaBinder is an ordering key among binder classes; only the argument is
	/// shown here, so how it is compared is not.
	/// </summary>
	[LuaBinder(3)]
	public class BindCustom {
		/// <summary>
		/// Each entry takes the Lua state pointer and registers one type's members into it. A new
		/// array is built on every call, so callers get their own copy.
		/// </summary>
		public static Action<IntPtr>[] GetBindList() {
			// Entries run in array order, so keep base types ahead of types derived from them. For
			// example, Lua_System_IO_Stream comes before MemoryStream and ZOutputStream. Nested types like
			// Kochava_Tracker_Config follow their outer type. A type left out of this list has no
			// Lua binding, and listing one twice registers it twice.
			Action<IntPtr>[] list= {
				Lua_Kochava_Tracker.reg,
				Lua_Kochava_Tracker_Config.reg,
				Lua_Kochava_EventType.reg,
				Lua_Kochava_Event.reg,
				Lua_DisplayOptions.reg,
				Lua_InAppBrowser.reg,
				Lua_InAppBrowserBridge.reg,
				Lua_AES.reg,
				Lua_AccountManager.reg,
				Lua_AdsEventLogger.reg,
				Lua_AppLoader.reg,
				Lua_ByteBufferStream.reg,
				Lua_EggPermission.reg,
				Lua_GPGSWrapper.reg,
				Lua_Http.reg,
				Lua_HttpHandler.reg,
				Lua_LuaLogHandler.reg,
				Lua_GameParamInfo.reg,
				Lua_UCCallbackMessage.reg,
				Lua_UCGameSdk.reg,
				Lua_HuaweiGameSDK.reg,
				Lua_HuaweiGameSDK_HuaweiResult.reg,
				Lua_HuaweiGameSDK_LoginResult.reg,
				Lua_HuaweiGameSDK_PayResult.reg,
				Lua_LINEGameSDK.reg,
				Lua_VivoSDK.reg,
				Lua_TermArgument.reg,
				Lua_eTermArgumentType.reg,
				Lua_TermTranslator.reg,
				Lua_ListViewEvent.reg,
				Lua_Gender.reg,
				Lua_System_Collections_Generic_Dictionary_2_string_string.reg,
				Lua_System_Collections_Generic_Dictionary_2_string_System_Object.reg,
				Lua_System_DateTime.reg,
				Lua_UTF8.reg,
				Lua_ScriptManager.reg,
				Lua_System_IO_Stream.reg,
				Lua_System_IO_MemoryStream.reg,
				Lua_ComponentAce_Compression_Libs_zlib_ZOutputStream.reg,
				Lua_UnityEngine_UI_Extensions_ScrollRectSnap.reg,
				Lua_UnityEngine_UI_Extensions_ScrollRectSnapEndHandler.reg,
				Lua_UTNotiManager.reg,
				Lua_UnityEngine_Networking_UnityWebRequest.reg,
				Lua_Online_GameCenterLogin.reg};
			return list;
		}
	}
}
