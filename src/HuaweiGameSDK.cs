/*
 * Forwards game SDK requests (init, update check, login, payment, player info, float window) from
 * C# to a Java object through Unity's Android bridge, packing parameters into java.util.HashMap
 * instances. The static result fields start out false or null, and nothing in this file assigns
 * them, so they only hold values once other code fills them in.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class HuaweiGameSDK : BaseAndroidSDK
{
	/// <summary>
	/// Pairs a numeric return code with a text description; initResult, checkUpdateResult and
	/// playerInfoResult all use this shape.
	/// </summary>
	public class HuaweiResult
	{
		public int rtnCode;
		public string description;
	}

	public static bool isInitialized = false;
	public static HuaweiResult initResult = null;
	public static HuaweiResult checkUpdateResult = null;
	public static HuaweiResult playerInfoResult = null;
	public static LoginResult loginResult = null;
	public static PayResult payResult = null;


	public static void init()
	{
		string[] strMap = {"CHANNEL_ID"};
		AndroidJavaObject map = CreateJavaMapFromString(strMap);
		mHuaweiGameSDKObject.Call("init", map);
	}

	public static void checkUpdate()
	{
		mHuaweiGameSDKObject.Call("checkUpdate");
	}

	public static void login()
	{
		mHuaweiGameSDKObject.Call("login");
	}

	/// <summary>
	/// Copies each string pair into a new java.util.HashMap, wrapping every key and value as a
	/// java.lang.String. An empty dictionary yields an empty map, and a null one throws as soon as
	/// the loop starts.
	/// </summary>
	public static AndroidJavaObject CreateJavaMapFromDictainary(IDictionary<string, string> dict)
	{
		AndroidJavaObject map = new AndroidJavaObject("java.util.HashMap");
		foreach(KeyValuePair<string, string> kvp in dict)
		{
			AndroidJavaObject key = new AndroidJavaObject("java.lang.String", kvp.Key);
			AndroidJavaObject value = new AndroidJavaObject("java.lang.String", kvp.Value);
			map.Call<AndroidJavaObject>("put", key, value);
		}
		return map;
	}

	public static void startPay(Dictionary<string, string> payParams)
	{
		AndroidJavaObject payParamsMap = CreateJavaMapFromDictainary(payParams);
		mHuaweiGameSDKObject.Call("startPay", payParamsMap);
	}

	public static void addPlayerInfo(string role_id, string role_name, string role_level, string zoneId)
	{
		// Keys and values alternate in this array: even slots hold the fixed key names and odd
		// slots hold the caller's values.
		string[] strMap = {"role_id", role_id, "role_name", role_name, "role_level", role_level, "zoneId", zoneId};
		AndroidJavaObject map = CreateJavaMapFromString(strMap);
		mHuaweiGameSDKObject.Call("addPlayerInfo", map);
	}

	public static void showFloatWindow()
	{
		mHuaweiGameSDKObject.Call("showFloatWindow");
	}
}
