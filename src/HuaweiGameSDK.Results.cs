/*
 * Looks up the Java class by name and calls its static getInstance once, when the type first
 * initializes, keeping the returned object. The nested login and payment results extend
 * HuaweiResult with their own fields.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class HuaweiGameSDK
{
	static AndroidJavaObject mHuaweiGameSDKObject = new AndroidJavaClass("com.emagroup.huaweigamesdk.HuaweiGameSDK").CallStatic<AndroidJavaObject>("getInstance");

	public class LoginResult : HuaweiResult
	{
		public string playerId;
		public string displayName;
		public int isAuth;
		public string gameAuthSign;
		public int isChange;
		public string ts;
		public int playerLevel;
	}

	public class PayResult : HuaweiResult
	{
		public Dictionary<string, string> resultMap;
	}
}
