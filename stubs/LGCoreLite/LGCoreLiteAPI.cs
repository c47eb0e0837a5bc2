// Stand-in for the LINE Game SDK core (LGCoreLite): no LINE here, so init succeeds, a login fails and no auth is valid.
using System;

namespace LGCoreLite
{
	public enum LGCLogLevel { Error }
	public enum LGCPhase { Sandbox }
	public enum LGCInitState { Success }
	public enum LGCLoginState { Success, Error }

	/// <summary>What a LINE login gives; none is made here.</summary>
	public abstract class UserAuth
	{
		public abstract string getAccessToken();
	}

	public class Error
	{
		public enum ErrorCode { ACCESS_DENIED, LOGIN_INTERRUPTED, PERMISSION_REQUIRED }

		readonly ErrorCode code;
		readonly string message;

		public Error(ErrorCode code, string message) { this.code = code; this.message = message; }

		public ErrorCode getCode() => code;
		public string getMessage() => message;
	}

	public class LoginInfo
	{
		public static LoginInfo buildLineLoginInfo() => new LoginInfo();
	}

	public class LGCoreLiteAPI : IDisposable
	{
		public delegate void RetryLoginDelegate();
		public delegate void LoginResultDelegate(LGCLoginState loginState, UserAuth authInfo, Error error);
		public delegate void IsAuthValidDeleagate(bool isValid, Error error);

		public static RetryLoginDelegate OnRetryLogin;
		public static LoginResultDelegate OnLoginResult;

		public LGCInitState init(string appId, LGCLogLevel logLevel, LGCPhase phase, int timeout) => LGCInitState.Success;

		/// <summary>The login can't reach LINE, so it ends as interrupted.</summary>
		public void login(LoginInfo info) =>
			OnLoginResult?.Invoke(LGCLoginState.Error, null, new Error(Error.ErrorCode.LOGIN_INTERRUPTED, "LINE is not available here"));

		public void isAuthValid(IsAuthValidDeleagate callback) => callback(false, null);
		public void deleteAuthInfo() { }
		public void enableCrashReport() { }
		public void pause() { }
		public void resume() { }

		/// <summary>The one instance stays usable: callers dispose it after each call.</summary>
		public void Dispose() { }
	}

	public static class LGCoreLiteAPIFactory
	{
		static LGCoreLiteAPI instance;

		public static LGCoreLiteAPI createInstance() => instance ?? (instance = new LGCoreLiteAPI());
		public static LGCoreLiteAPI getInstance() => instance;
	}
}
