// The start: does Unity's part for the App scene. Creates AppLoader with its (inactive) TempPopup,
// runs the engine's frames for a few seconds, then quits.
// Usage: dotnet run --project example -- <asset address prefix> [seconds]
using System;
using UnityEngine;
using UnityEngine.UI;

class Program
{
    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go;
    }

    static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            AppConfig.Get()["assetUrlGlobal"] = args[0];
            AppConfig.Get()["assetUrlCn"] = args[0];
        }
        double seconds = args.Length > 1 ? double.Parse(args[1]) : 3;

        var popup = new GameObject("TempPopup");
        popup.SetActive(false);
        var title = Child(popup, "Text_Title").AddComponent<Text>();
        var message = Child(popup, "Text_Message").AddComponent<Text>();
        var button = Child(popup, "Button");
        button.AddComponent<Button>();
        var buttonText = Child(button, "Text").AddComponent<Text>();
        var loader = new GameObject("AppLoader").AddComponent<AppLoader>();
        loader.TempPopup = popup;
        AppLoader.onApplicationQuit += () => Console.WriteLine("OnApplicationQuit reached AppLoader");

        Engine.Run(seconds);
        Console.WriteLine("Script package from the bundle: " + ScriptManager.UseLocal);
        if (popup.activeSelf)
        {
            Console.WriteLine("Popup: [" + title.text + "] " + message.text.Replace("\n", " / ") + " [" + buttonText.text + "]");
            button.GetComponent<Button>().onClick.Invoke();
        }
        Application.Quit();
    }
}
