/*
 * Exposes a login SDK from the LGCoreLite library to Lua through static methods, with results
 * reported as numbers in static fields. init creates the SDK instance, installs the static login
 * and retry callbacks, then initializes it. login, IsAuthValid and DeleteAuthInfo fetch that
 * instance with getInstance, so init must run first. None of them returns a result: callbacks
 * later write LoginError, Valid and playerUserAccesToken, which callers poll. When the component
 * sits on a GameObject, it also forwards app pause and resume to the SDK.
 */
using UnityEngine;
using SLua;
using LGCoreLite;

[CustomLuaClass]
public class LINEGameSDK : MonoBehaviour
{
	private const string appId = "YOUR_LINE_APP_ID";
	/// <summary>
	/// Written only on a successful login that supplies authInfo; a login without authInfo leaves
	/// the previous value in place.
	/// </summary>
	public static string playerUserAccesToken;
	public static string playerUserName;
	/// <summary>
	/// 0 after init until OnLoginResult runs: 6 on success, 17 for ACCESS_DENIED, 12 for
	/// LOGIN_INTERRUPTED, 21 for PERMISSION_REQUIRED and 57 for any other error code.
	/// </summary>
	public static int LoginError;
	/// <summary>
	/// 0 after init until the IsAuthValid callback sets 1 for valid, -1 for invalid or 57 when an
	/// error is reported.
	/// </summary>
	public static int Valid;
	static LGCoreLiteAPI.RetryLoginDelegate retryLoginDelegate;
	static LGCoreLiteAPI.LoginResultDelegate loginResultDelegate;
	static LGCoreLiteAPI.IsAuthValidDeleagate isAuthValidDelegate;

	/// <summary>
	/// These three settings are read only inside init, so set them before calling it.
	/// </summary>
	public static int timeoutInterval = 15;
	public static LGCLogLevel logLevel = LGCLogLevel.Error;
	public static LGCPhase phase = LGCPhase.Sandbox;

	/// <summary>
	/// Depends on the instance that init created; the outcome arrives later through OnLoginResult,
	/// not from this call.
	/// </summary>
	public static void login(){
		Debug.Log("line sdk login ");

		using(LGCoreLiteAPI linegameSDK = LGCoreLiteAPIFactory.getInstance())
		{
			if(linegameSDK != null){
				Debug.Log("LGCoreLiteAPI starting login...");
				linegameSDK.login(LoginInfo.buildLineLoginInfo());
				
				Debug.Log("line login is ended");
			}else{
				Debug.Log("Failed to login: LGCoreLiteAPI instance is null");
			}
		}
		System.GC.Collect();
	}

	public static void init()
	{
		Debug.Log("line sdk init ");

		// Resetting both codes to 0 lets a poller tell "no result yet" apart from a result written
		// by a callback.
		LoginError = 0;
		Valid = 0;

		using (LGCoreLiteAPI linegameSDK = LGCoreLiteAPIFactory.createInstance())
		{
			if(linegameSDK != null){
#region 声明委托对象。委托对象为静态字段时，当发生web登录token失效时，可以回到retryLoginResult委托，可以实现网络重试等操作
				// 当回调返回后可以请求网络登录操作
				LGCoreLiteAPI.OnRetryLogin = () =>
				{
					Debug.Log("OnRetryLogin");
					// 当前不需要做任何处理

					// 回收内存
					System.GC.Collect();
				};

				// 处理sdk登录的回调结果
				LGCoreLiteAPI.OnLoginResult = (LGCLoginState loginState, UserAuth authInfo, Error error) =>
				{
					Debug.Log("OnLoginResult: [" + loginState + "]");

					// 当打开的验证界面登录成功后，会进此回调。如果登录出错,loginState为error.请查看error.getErrorCode 和 error.getErrorMessage  获取错误原因。
                    if (loginState == LGCLoginState.Success)
                    {
						LoginError = 6;
                        // WEB登录的时候authInfo 有非空的值，可以从authInfo获取userId, accessToken信息
                        // XO快速验证的时候authInfo 是空的，后续可以通过isAuthValid接口直接从SDK获取
                        // 游戏方可以在这里处理服务器端验证授权的逻辑
                        if (authInfo != null)
                        {
							playerUserAccesToken = authInfo.getAccessToken();
                        }
                        else
                        {
							Debug.Log("Guest logged in");
                        }
                    }
                    else
                    {
						// Each known error code maps to its own LoginError value, and any other
						// code falls through to 57.
						if(error.getCode() == Error.ErrorCode.ACCESS_DENIED){
							Debug.Log("web login error, you can display dialog to remind user about wrong account or password");
							LoginError = 17;
						}else if(error.getCode() == Error.ErrorCode.LOGIN_INTERRUPTED){
							LoginError = 12;
						}else if(error.getCode() == Error.ErrorCode.PERMISSION_REQUIRED){
							LoginError = 21;
						} else{
							Debug.Log("Error["+ error.getCode() +"]: Unknow Problem !");
							LoginError = 57;
						}
						Debug.Log ("Error[" + error.getCode () + "]: " + error.getMessage ());
                    }

					// 回收内存
					System.GC.Collect();
				};
#endregion

				Debug.Log("Initializing: " + appId + ", " + logLevel + ", " + timeoutInterval);
				// The callbacks are already assigned at this point, so results the SDK reports
				// after init reach them.
				LGCInitState state = linegameSDK.init(appId, logLevel, phase, timeoutInterval);

				// 启动SDK
                if (state == LGCInitState.Success)
                {
					// Crash reporting is switched on only when init reports Success.
					linegameSDK.enableCrashReport();
                    Debug.Log("LGCoreLiteAPI Initialization Success");
                }
                else
                {
                    Debug.Log("LGCoreLiteAPI Initialization Failed: " + state);
                }
			}else{
				Debug.Log("Initialization Failed: Cannot create LGCoreLiteAPI instance");
			}
        }
		System.GC.Collect();
	}

	#region 当打开门户或使用快速登录XO功能时，都会使用token，因此调用自动续期token，判断是否过期
	/// <summary>
	/// The check is asynchronous, so Valid keeps its old value until the callback runs. A non-null
	/// error wins over isValid and gives 57 whatever isValid says.
	/// </summary>
	public static void IsAuthValid()
	{
		using (LGCoreLiteAPI linegameSDK = LGCoreLiteAPIFactory.getInstance())
		{
			if(linegameSDK != null)
			linegameSDK.isAuthValid (new LGCoreLiteAPI.IsAuthValidDeleagate ((bool isValid, Error error) => {
				if(error == null){
					Debug.Log("IsAuthValid: " + isValid);
					if (!isValid) {
						Debug.Log ("valid is -1");
						Valid = - 1;
					} else {
						Debug.Log ("valid is 1");
						Valid = 1;
					}
				}else{
					Valid = 57;
					Debug.Log ("call isAuthValid encountered unexpected error, don't rely on the isValid result");
				}
			}));
		}
		System.GC.Collect();
		Debug.Log("will exit the IsAuthValid function");
	}
	#endregion

	#region 断开连接，删除授权信息			
	/// <summary>
	/// Does nothing when no instance exists, for example when init has not been called.
	/// </summary>
	public static void DeleteAuthInfo()
	{
		LGCoreLiteAPI linegameSDK = LGCoreLiteAPIFactory.getInstance();
		if(linegameSDK != null){
			Debug.Log("Delete Auth Info");
            linegameSDK.deleteAuthInfo();
		}
		System.GC.Collect();
	}
	#endregion
	
#region 生命周期	
    /// <summary>
    /// Unity passes true when the app loses focus or is paused and false when it resumes; without
    /// an SDK instance both cases are ignored.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
		LGCoreLiteAPI linegameSDK = LGCoreLiteAPIFactory.getInstance();
		if(linegameSDK != null){
	        if (pauseStatus)
	        {
	            // 当y游戏程序非激活时，进入此处。例如IOS的applicationWillResignActive，Android的onPause，PC的lostFocus，游戏方可以增加暂停按钮，点击暂停，弹出暂停界面、对话提示等等。
	            Debug.Log("applicationWillResignActive or onPause");
                linegameSDK.pause();
	        }
	        else
	        {
	            // 当游戏程序被激活时，进入此处。例如IOS的applicationDidActive，Android的onResume，PC的getFocus，游戏方可以关闭暂停按钮，点击恢复，关闭弹出暂停界面、对话提示等等。	
	            Debug.Log("applicationDidBecomeActive or onResume");
                linegameSDK.resume();
	        }
		}
    }
	#endregion
}
