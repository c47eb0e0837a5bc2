/*
 * Opens a native image picker on Android or iOS and passes the chosen file path to a Lua callback.
 * Do stores the callback and then launches the picker. The native side returns by calling
 * ReceiveUploadedImage by name on a GameObject.
 */
using System.Runtime.InteropServices;
using SLua;
using UnityEngine;

public class ImageUploader : MonoBehaviour
{
    public LuaFunction callback = null;

    [DllImport("__Internal")]
    private static extern void _invokeMediaBrowser(string gameObject, string functionName);

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Do(LuaFunction callback)
    {
        // Each call replaces the previous callback, so only the latest Do receives the path.
        this.callback = callback;

        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activityContext = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            AndroidJavaClass pluginClass = new AndroidJavaClass("com.quabefen.gallerypicker.MainActivity");
            pluginClass.CallStatic("launch", activityContext);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // The picker reports back to a GameObject named "ImageUploader", so this component
            // must sit on an object with exactly that name.
            _invokeMediaBrowser("ImageUploader", "ReceiveUploadedImage");
        }
    }

    public void ReceiveUploadedImage(string imagePath)
    {
        callback.call(imagePath);
    }

}
