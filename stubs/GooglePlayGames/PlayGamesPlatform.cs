// Stand-in for Google Play Games for Unity (GooglePlayGames): no Play Games service here, so no one is signed in.
using System;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
	public enum CommonStatusCodes { Success, SuccessCached, SignInRequired }

	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public Builder AddOauthScope(string scope) => this;
			public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
		public static bool DebugLogEnabled { get; set; }

		public static void InitializeInstance(PlayGamesClientConfiguration configuration) { }
		public static void Activate() { }

		public void GetServerAuthCode(Action<CommonStatusCodes, string> callback) => callback(CommonStatusCodes.SignInRequired, null);
		public void SignOut() { }
	}
}
