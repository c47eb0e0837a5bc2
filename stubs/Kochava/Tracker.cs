// Stand-in for the Kochava tracking SDK (Kochava): sends nothing; keeps what it is given and writes a line per event.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Kochava
{
	public enum EventType { Achievement, AddToCart, AddToWishList, CheckoutStart, LevelComplete, Purchase, Rating, RegistrationComplete, Search, TutorialComplete, View, AdView }

	/// <summary>Values cross from Lua as numbers; none are named by the callers.</summary>
	public enum DebugLogLevel { }

	public delegate void AttributionCallbackDelegate(string attribution);

	public class Event
	{
		internal readonly EventType type;
		public Event(EventType type) { this.type = type; }
	}

	public static class Tracker
	{
		/// <summary>Settings, the attribution handler, identity links and custom pairs, by name.</summary>
		static readonly Dictionary<string, object> kept = new Dictionary<string, object>();
		static readonly HashSet<string> pushTokens = new HashSet<string>();
		/// <summary>
		/// Each run of this stub makes a new random id of 32 hex digits without hyphens, whereas
		/// the real Kochava SDK reports the device id it assigns and keeps.
		/// </summary>
		static readonly string deviceId = Guid.NewGuid().ToString("N");

		public static class Config
		{
			public static void SetAppGuid(string appGuid) => kept["AppGuid"] = appGuid;
			public static void SetPartnerName(string partnerName) => kept["PartnerName"] = partnerName;
			public static void SetLogLevel(DebugLogLevel level) => kept["LogLevel"] = level;
			public static void SetAppLimitAdTracking(bool limit) => kept["AppLimitAdTracking"] = limit;
			public static void SetRetrieveAttribution(bool retrieve) => kept["RetrieveAttribution"] = retrieve;
			public static void SetCustomKeyValuePair(string key, object value) => kept[key] = value;
		}

		public static void Initialize() => Debug.Log("Kochava initialized: " + string.Join(", ", kept));
		public static void SetAttributionHandler(AttributionCallbackDelegate handler) => kept["AttributionHandler"] = handler;

		public static void SendEvent(Event e) => Debug.Log("Kochava event: " + e.type);
		public static void SendEvent(string name) => Debug.Log("Kochava event: " + name);
		public static void SendEvent(string name, string info) => Debug.Log("Kochava event: " + name + " " + info);
		public static void SendDeepLink(string uri, string sourceApp) => Debug.Log("Kochava deep link: " + uri + " " + sourceApp);

		/// <summary>Nothing is retrieved here, so there is no attribution.</summary>
		public static string GetAttribution() => "";
		public static string GetDeviceId() => deviceId;
		/// <summary>
		/// Returns fixed text instead of the SDK version string the real GetVersion gives.
		/// </summary>
		public static string GetVersion() => "stand-in";

		public static void SetAppLimitAdTracking(bool limit) => kept["AppLimitAdTracking"] = limit;

		public static void SetIdentityLink(Dictionary<string, string> links)
		{
			foreach (var link in links) kept[link.Key] = link.Value;
		}

		public static void AddPushToken(string token) => pushTokens.Add(token);
		public static void AddPushToken(byte[] token) => pushTokens.Add(BitConverter.ToString(token));
		public static void RemovePushToken(string token) => pushTokens.Remove(token);
		public static void RemovePushToken(byte[] token) => pushTokens.Remove(BitConverter.ToString(token));
	}
}
