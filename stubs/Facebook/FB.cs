// Stand-in for the Facebook SDK for Unity (Facebook.Unity): no Facebook here, so Init completes and a login answers with an error.
using System.Collections.Generic;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void FacebookDelegate<T>(T result);

	public interface ILoginResult
	{
		string Error { get; }
		string RawResult { get; }
	}

	public static class FB
	{
		class LoginResult : ILoginResult
		{
			public string Error => "Facebook is not available here";
			public string RawResult => Newtonsoft.Json.JsonConvert.SerializeObject(new { error = Error });
		}

		public static void Init(InitDelegate onInitComplete) => onInitComplete();

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) => callback(new LoginResult());

		public static void LogOut() { }
	}
}
