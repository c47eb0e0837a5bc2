using UnityEngine;

public class BaseAndroidSDK
{
	/// <summary>
	/// Keys and values alternate; a last key without a value is put with a null value.
	/// </summary>
	public static AndroidJavaObject CreateJavaMapFromString(string[] strMap)
	{
		AndroidJavaObject map = new AndroidJavaObject("java.util.HashMap");
		for(int i = 0; i < strMap.Length; i += 2)
		{
			AndroidJavaObject key = new AndroidJavaObject("java.lang.String", strMap[i]);
			AndroidJavaObject value = i + 1 < strMap.Length ? new AndroidJavaObject("java.lang.String", strMap[i + 1]) : null;
			map.Call<AndroidJavaObject>("put", key, value);
		}
		return map;
	}
}
