/*
 * Calls an Android Java union SDK from Lua through Unity's AndroidJavaClass and AndroidJavaProxy.
 * Each static entry point gets UnityPlayer.currentActivity and posts its Java call to the Android
 * UI thread with runOnUiThread. The nested proxy classes implement Java callback interfaces. Java
 * calls their methods by name, and they forward the arguments to the static Action properties.
 * initSdk registers the account callback once, while exit and pay pass a new proxy with each call,
 * so callers should assign the matching Actions before triggering a call. This works only on
 * Android.
 */
using UnityEngine;

using SLua;

[CustomLuaClass]
public class VivoSDK
{
    private const string APPID = "YOUR_VIVO_APP_ID";

    /// <summary>
    /// Java looks up these methods by name, so each name must match the Java interface method
    /// exactly; a handler whose Action is null drops the event.
    /// </summary>
    public class VivoExitCallback: AndroidJavaProxy{
        public VivoExitCallback()
            : base("com.vivo.unionsdk.open.VivoExitCallback")
        {
        }

        public void onExitCancel()
        {
            if (OnExitCancel != null)
            {
                OnExitCancel();
            }
        }

        public void onExitConfirm()
        {
            if (OnExitConfirm != null)
            {
                OnExitConfirm();
            }
        }
    }

    public class VivoAccountCallback : AndroidJavaProxy
    {
        public VivoAccountCallback()
            : base("com.vivo.unionsdk.open.VivoAccountCallback")
        {
        }

        /// <summary>
        /// The user name, openId and authToken are passed on unchanged to OnVivoAccountLogin.
        /// </summary>
        public void onVivoAccountLogin(string userName, string openId, string authToken)
        {
            if (OnVivoAccountLogin != null)
            {
                OnVivoAccountLogin(userName, openId, authToken);
            }
        }

        public void onVivoAccountLoginCancel()
        {
            if (OnVivoAccountLoginCancel != null)
            {
                OnVivoAccountLoginCancel();
            }
        }

        public void onVivoAccountLogout(int requestCode)
        {
            if (OnVivoAccountLogout != null)
            {
                OnVivoAccountLogout(requestCode);
            }
        }
        
    }

    public class VivoPayCallback : AndroidJavaProxy
    {
        public VivoPayCallback()
            : base("com.vivo.unionsdk.open.VivoPayCallback")
        {
        }

        /// <summary>
        /// transNo, isSucc and errorCode are forwarded as received; nothing here checks whether the
        /// payment succeeded.
        /// </summary>
        public void onVivoPayResult(string transNo, bool isSucc, string errorCode)
        {
            if (OnVivoPayResult != null)
            {
                OnVivoPayResult(transNo, isSucc, errorCode);
            }
        }
    }

    /// <summary>
    /// These static Actions are shared by every proxy instance; replacing one changes where results
    /// from calls already in progress go.
    /// </summary>
    public static System.Action OnExitCancel { get; set; }
	public static System.Action OnExitConfirm { get; set; }
	public static System.Action<string, string, string> OnVivoAccountLogin { get; set; }
	public static System.Action OnVivoAccountLoginCancel { get; set; }
	public static System.Action<int> OnVivoAccountLogout { get; set; }
	public static System.Action<string, bool, string> OnVivoPayResult { get; set; }

    
    /// <summary>
    /// The account callback is registered here and not in login, so login results reach
    /// OnVivoAccountLogin only after initSdk has run.
    /// </summary>
    public static void initSdk()
    {
        AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        // The lambda runs later on the Android UI thread, so this method returns before the Java
        // calls have happened.
        curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            AndroidJavaClass cls = new AndroidJavaClass("com.vivo.unionsdk.open.VivoUnionSDK");
            cls.CallStatic("initSdk", curActivity, APPID, false);
            cls.CallStatic("registerAccountCallback", curActivity, new VivoAccountCallback());
        }));
    }

    /// <summary>
    /// The user's choice comes back through OnExitCancel or OnExitConfirm.
    /// </summary>
    public static void exit()
    {
        AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            AndroidJavaClass cls = new AndroidJavaClass("com.vivo.unionsdk.open.VivoUnionSDK");
            cls.CallStatic("exit", curActivity, new VivoExitCallback());
        }));
    }

    public static void login()
    {
        AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            AndroidJavaClass cls = new AndroidJavaClass("com.vivo.unionsdk.open.VivoUnionSDK");
            cls.CallStatic("login", curActivity);
            
        }));
    }

    /// <summary>
    /// payInfo is built on the calling thread before the UI-thread call is posted. APPID is placed
    /// between sign and transNo to follow the Java constructor's argument order, and the result
    /// arrives through OnVivoPayResult.
    /// </summary>
    public static void pay(string productName, string productDesc, string productPrice, string sign, string transNo, string uid)
    {
        AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject payInfo = new AndroidJavaObject("com.vivo.unionsdk.open.VivoPayInfo", productName, productDesc, productPrice, sign, APPID, transNo, uid);

        curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            AndroidJavaClass cls = new AndroidJavaClass("com.vivo.unionsdk.open.VivoUnionSDK");
            cls.CallStatic("pay", curActivity, payInfo, new VivoPayCallback());
        }));
    }
}
