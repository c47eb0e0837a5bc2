/*
 * Unity component that bootstraps the Lua app. On Start a coroutine downloads the server's
 * appVersion.txt and compares it with Application.version. It then loads either the script bundle
 * built into the app or a freshly downloaded script.ljh. The bytes go to ScriptManager, a LuaSvr
 * runs Common/App, and from then on Update calls the Lua update function every frame. Static
 * callbacks pass the application's focus, pause and quit events to any handler that has been set.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using SLua;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[CustomLuaClass]
public class AppLoader : MonoBehaviour
{
    private LuaSvr svr;
    /// <summary>
    /// self and update stay null until the LuaSvr init callback fills them, so Update does nothing
    /// before then.
    /// </summary>
    private LuaTable self;
    private LuaFunction update;
    /// <summary>
    /// TempPopup must be assigned in the scene; it is used only to show the error dialog when the
    /// script download fails.
    /// </summary>
    public GameObject TempPopup;

    public static System.Action<bool> onApplicationFocus { get; set; }
    public static System.Action<bool> onApplicationPause { get; set; }
    public static System.Action onApplicationQuit { get; set; }

    void Start()
    {
        LuaLogHandler logger = new LuaLogHandler();
        StartCoroutine(LoadScript());
    }

    void Update()
    {
        if (update != null)
        {
            update.call(self);
        }
    }

    /// <summary>
    /// The path is relative to the process working directory; any exception is logged and turned
    /// into a null result.
    /// </summary>
    byte[] GetScript(string scriptName)
    {
        try
        {
            using (FileStream stream = File.OpenRead("Assets/LuaScript/" + scriptName + ".lua"))
            {
                var buff = new byte[stream.Length];
                stream.Read(buff, 0, buff.Length);
                return buff;
            }
        }
        catch (System.Exception e)
        {
            Debug.Log(e);
            return null;
        }
    }

    IEnumerator LoadScript()
    {
        string platform = AppConfig.Get()["platform"];
        string resourceNamespace = AppConfig.Get()["namespace"];
        string locale = AppConfig.Get()["locale"];
        SystemLanguage systemLanguage = Application.systemLanguage;

        // Only the locale "cn" switches to the CN asset root; every other locale uses the global
        // root.
        string downloadUrlPrefix = AppConfig.Get()["assetUrlGlobal"] + resourceNamespace;
        if (locale == "cn")
            downloadUrlPrefix = AppConfig.Get()["assetUrlCn"] + resourceNamespace;
        else
            downloadUrlPrefix = AppConfig.Get()["assetUrlGlobal"] + resourceNamespace;

        // A dash-free random GUID as a query argument makes each request URL unique, so caches
        // cannot serve an old version file.
        WWW versionWWW = new WWW(downloadUrlPrefix + "/" + platform + "/appVersion.txt?args=" + System.Guid.NewGuid().ToString().Replace("-", string.Empty));
        yield return versionWWW;

        bool useLocal = false;
        // If the version download fails, useLocal stays false and the code goes on to download the
        // script anyway.
        if (!versionWWW.isDone || versionWWW.error != null)
        {
            Debug.LogError("appversion download error");
        }
        else
        {
            // Both strings need at least three dot-separated numeric parts, or int.Parse throws
            // and the coroutine stops. Non-digits are stripped from the third part, so "1.2.3b"
            // becomes [1, 2, 3].
            string[] appVersionStr = versionWWW.text.Split('.');
            string[] cliVersionStr = Application.version.Split('.');
            var appVersion = new int[] {
                int.Parse(appVersionStr[0]),
                int.Parse(appVersionStr[1]),
                int.Parse(System.Text.RegularExpressions.Regex.Replace(appVersionStr[2], "[^0-9.]", string.Empty))
            };
            var cliVersion = new int[] {
                int.Parse(cliVersionStr[0]),
                int.Parse(cliVersionStr[1]),
                int.Parse(System.Text.RegularExpressions.Regex.Replace(cliVersionStr[2], "[^0-9.]", string.Empty))
            };

            // The built-in script is used only when the server version is lower than the client
            // version. Example: server 1.2.9 and client 1.3.0 match the second branch. Equal
            // versions or a higher server version download the script.
            if (appVersion[0] < cliVersion[0])
            {
                useLocal = true;
            }
            else if (appVersion[0] == cliVersion[0] && appVersion[1] < cliVersion[1])
            {
                useLocal = true;
            }
            else if (appVersion[0] == cliVersion[0] && appVersion[1] == cliVersion[1] && appVersion[2] < cliVersion[2])
            {
                useLocal = true;
            }
        }

        byte[] buff = null;
        if (useLocal)
        {
            // This loads the TextAsset named "script" from a Resources folder.
            TextAsset textAsset = (TextAsset)Resources.Load("script");
            buff = textAsset.bytes;
        }
        else
        {
            // The script bundle sits at the namespace root, unlike appVersion.txt, which sits
            // under the platform folder.
            WWW www = new WWW(downloadUrlPrefix + "/script.ljh?args=" + System.Guid.NewGuid().ToString().Replace("-", string.Empty));
            yield return www;

            if (!www.isDone || www.error != null)
            {
                Debug.LogError("script download error");

                var title = TempPopup.transform.Find("Text_Title").GetComponent<Text>();
                var message = TempPopup.transform.Find("Text_Message").GetComponent<Text>();
                var button = TempPopup.transform.Find("Button/Text").GetComponent<Text>();
                // The dialog text is Chinese for the cn locale, Korean when the system language is
                // Korean, and English otherwise.
                if (AppConfig.Get()["locale"] == "cn")
                {
                    title.text = "提示";
                    message.text = "当前网络不可用\n请检查WiFi环境或移动网络设置";
                    button.text = "确认";
                }
                else if (Application.systemLanguage == SystemLanguage.Korean)
                {
                    title.text = "알림";
                    message.text = "접속이 원활하지 않습니다\nWi-Fi 또는 3G, LTE 상태를 확인 해 주세요";
                    button.text = "확인";
                }
                else
                {
                    title.text = "Notice";
                    message.text = "Cannot connect to the game server\nPlease check your network status";
                    button.text = "OK";
                }
                Button buttonComponent = TempPopup.transform.Find("Button").GetComponent<Button>();
                // The button reloads the "App" scene, which restarts the whole load sequence.
                buttonComponent.onClick.AddListener(delegate ()
                {
                    UnityEngine.SceneManagement.SceneManager.LoadScene("App");
                });
                TempPopup.SetActive(true);

                // Ending here means Lua is never started, so update stays null.
                yield break;
            }

            buff = www.bytes;
        }

        // The embedded-or-downloaded flag goes to ScriptManager with the bytes, and Lua's loader
        // is pointed at ScriptManager.GetScript before the LuaSvr is created.
        GameObject go = new GameObject("ScriptManager");
        ScriptManager.Initialize(buff, useLocal);
        LuaState.loaderDelegate = ScriptManager.GetScript;

        svr = new LuaSvr();
        // Inside the ready callback the order is fixed: config is pushed into Lua through
        // setGlobalValue, then init runs, then update is stored, which turns on the per-frame
        // calls.
        svr.init(null, () =>
        {
            self = (LuaTable)svr.start("Common/App");
            LuaFunction dataFunction = (LuaFunction)self["setGlobalValue"];
            dataFunction.call(self, AppConfig.Get());

            LuaFunction loadFunction = (LuaFunction)self["init"];
            loadFunction.call(self);
            update = (LuaFunction)self["update"];
        });
    }

    /// <summary>
    /// The three lifecycle forwarders do nothing when no handler is set.
    /// </summary>
    void OnApplicationFocus(bool hasFocus)
    {
        if (onApplicationFocus != null)
        {
            onApplicationFocus(hasFocus);
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (onApplicationPause != null)
        {
            onApplicationPause(pauseStatus);
        }
    }

    void OnApplicationQuit()
    {
        if (onApplicationQuit != null)
        {
            onApplicationQuit();
        }
    }
}
