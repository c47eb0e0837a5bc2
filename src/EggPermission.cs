/*
 * Asks the current Android activity whether its permissions are granted and, if not, shows a
 * native alert dialog whose buttons call back into C# through AndroidJavaProxy listeners. The
 * positive button asks the activity to show its settings screen and passes a SettingCloseListner
 * that carries the same message and button labels. When that listener's onCloseDialog runs, it
 * checks again and rebuilds the dialog if the check still fails, so the prompt repeats until the
 * check passes. The negative button quits the application.
 */
using SLua;
using UnityEngine;

[CustomLuaClass]
public class EggPermission
{
    public static bool CheckPermissions()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        // The result is whatever the activity's Java checkPermissions method returns.
        return activity.Call<bool>("checkPermissions");
    }

    public static void ShowPermissionDialog(string message, string okStr, string closeStr)
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity
                          = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        // Android requires dialogs to be created and shown on its UI thread, so the builder runs
        // inside a Runnable posted there instead of on Unity's thread.
        activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            AndroidJavaObject builder = new AndroidJavaObject("android/app/AlertDialog$Builder", activity);
            builder.Call<AndroidJavaObject>("setMessage", message);
            // Cancelable means the back key or a tap outside can dismiss the dialog without
            // running either button listener.
            builder.Call<AndroidJavaObject>("setCancelable", true);
            // The listener keeps copies of the three strings so the dialog can be rebuilt with the
            // same text after the settings screen closes.
            builder.Call<AndroidJavaObject>("setPositiveButton", okStr, new PositiveButtonListner() { message = message, okStr = okStr, closeStr = closeStr});
            builder.Call<AndroidJavaObject>("setNegativeButton", closeStr, new NegativeButtonListner());
            AndroidJavaObject dialog = builder.Call<AndroidJavaObject>("create");
            dialog.Call("show");
        }));
    }


    private class SettingCloseListner : AndroidJavaProxy
    {
        public string message = string.Empty;
        public string okStr = string.Empty;
        public string closeStr = string.Empty;

        /// <summary>
        /// The proxy implements the named Java interface, and Java code reaches onCloseDialog by
        /// that method name.
        /// </summary>
        public SettingCloseListner() : base("com.quabefen.eggpermission.EggPermissionSettingCallback")
        {

        }

        public void onCloseDialog()
        {
            // Re-showing from here closes the loop of dialog, settings screen and dialog again for
            // as long as the check fails.
            if (CheckPermissions() == false)
            {
                ShowPermissionDialog(message, okStr, closeStr);
            }
        }
    }

    private class PositiveButtonListner : AndroidJavaProxy
    {
        public string message = string.Empty;
        public string okStr = string.Empty;
        public string closeStr = string.Empty;

        public PositiveButtonListner() : base("android.content.DialogInterface$OnClickListener")
        {

        }

        public void onClick(AndroidJavaObject obj, int value)
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call("ShowSettings", new SettingCloseListner() { message = message, okStr = okStr, closeStr = closeStr});
        }

        /// <summary>
        /// Answers a Java-side toString call with the C# ToString result.
        /// </summary>
        public string toString()
        {
            return ToString();
        }

    }

    private class NegativeButtonListner : AndroidJavaProxy
    {
        public NegativeButtonListner() : base("android.content.DialogInterface$OnClickListener")
        {
        }

        public void onClick(AndroidJavaObject obj, int value)
        {
            // Declining the prompt ends the app rather than letting it continue without the
            // permissions.
            Application.Quit();
        }

        public string toString()
        {
            return ToString();
        }
    }
}
