/*
 * Sends named ad-tracking events with string parameters to an Android Java SDK through JNI.
 * logEvent passes everything to the Android path, whatever platform code is given, so the
 * constants are not consulted here.
 */
using System;
using System.Collections.Generic;
using SLua;
using UnityEngine;

[CustomLuaClass]
public class AdsEventLogger {
	public const int Facebook = 0;
	public const int GooglePlay = 1;
	public const int Appsflyer = 2;
	public const int FacebookGoogleplay = 3;
	public const int FacebookAppsflyer = 4;
	public const int GoogleplayAppsflyer = 5;
	public const int FacebookGoogleplayAppsflyer = 6;
	
	public static void logEventAndroid(string eventName, Dictionary<string, string> map)
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

		// A null map is sent to Java as a null HashMap argument instead of being converted.
		AndroidJavaObject javaMap = map == null ? null : HuaweiGameSDK.CreateJavaMapFromDictainary(map);

		// The Java call is queued on the Android UI thread, and the lambda captures the activity,
		// the event name and the map for when it runs.
		curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
			AndroidJavaClass OpenAdSdk = new AndroidJavaClass("com.emagroup.openadsdk.OpenAdSdk");
			AndroidJavaObject Instance = OpenAdSdk.CallStatic<AndroidJavaObject>("getInstance");

			// The JNI signature takes an Activity, a String and a HashMap and returns void; the
			// argument array below must keep that order.
			IntPtr paramPtr = AndroidJNIHelper.GetMethodID(Instance.GetRawClass(), "adEvent",  "(Landroid/app/Activity;Ljava/lang/String;Ljava/util/HashMap;)V");
			AndroidJavaObject param1 = new AndroidJavaObject("java.lang.String", eventName);
				
			AndroidJNI.CallVoidMethod(Instance.GetRawObject(), paramPtr, 
				AndroidJNIHelper.CreateJNIArgArray(new object[] {curActivity, param1, javaMap}));
		}));
	}
	
	public static void logEvent(string eventName, Dictionary<string, string> parameters, int platform) {
		logEventAndroid(eventName, parameters);
	}
}
