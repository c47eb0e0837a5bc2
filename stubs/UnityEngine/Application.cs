// Stand-in for the Unity engine (UnityEngine): application facts, time, resources and scene loads.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public enum SystemLanguage { English, Korean, ChineseSimplified }
    public enum RuntimePlatform { Android, IPhonePlayer }

    public static class Application
    {
        // This build is the Android one (AppConfig "AndroidLINEGame").
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string version => (Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(0, 0, 0)).ToString(3);

        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "ko": return SystemLanguage.Korean;
                    case "zh": return SystemLanguage.ChineseSimplified;
                    default: return SystemLanguage.English;
                }
            }
        }

        // Sends OnApplicationQuit to every component and ends Engine.Run.
        public static void Quit()
        {
            foreach (var c in Engine.Components()) Engine.Send(c, "OnApplicationQuit");
            Engine.quit = true;
        }
    }

    // The real clock since start (Engine.Reset restarts it).
    public static class Time
    {
        public static float time => (float)Engine.clock.Elapsed.TotalSeconds;
        public static float realtimeSinceStartup => (float)Engine.clock.Elapsed.TotalSeconds;
    }

    public class TextAsset : Object
    {
        public byte[] bytes { get; internal set; }
    }

    public static class Resources
    {
        // Assets/Resources/<path>.bytes under the current directory, or null when absent.
        public static Object Load(string path)
        {
            var file = Path.Combine("Assets", "Resources", path + ".bytes");
            return File.Exists(file) ? new TextAsset { bytes = File.ReadAllBytes(file) } : null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    // No scene files here: a load records the active scene and writes a line; objects stay.
    public static class SceneManager
    {
        internal static string active;

        public static void LoadScene(string sceneName)
        {
            active = sceneName;
            Console.WriteLine("LoadScene " + sceneName);
        }

        public static Scene GetActiveScene() => new Scene { name = active };
    }
}
