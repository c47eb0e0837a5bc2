// Stand-in for the InAppBrowser plugin: no page is rendered; it remembers whether a page is open and what it was given.
using UnityEngine;
using UnityEngine.Events;

/// <summary>How the page would be shown; nothing is shown here.</summary>
public struct DisplayOptions { }

public class InAppBrowser
{
	/// <summary>The URL, file path or HTML open now; null when no page is open.</summary>
	public static string Page { get; private set; }
	/// <summary>The last script given to ExecuteJS; nothing runs it.</summary>
	public static string Script { get; private set; }

	public static void OpenURL(string url) => Open(url);
	public static void OpenURL(string url, DisplayOptions options) => Open(url);
	public static void OpenLocalFile(string path) => Open(path);
	public static void OpenLocalFile(string path, DisplayOptions options) => Open(path);
	public static void LoadHTML(string html) => Open(html);
	public static void LoadHTML(string html, DisplayOptions options) => Open(html);

	/// <summary>The page "loads" at once: the bridge hears what was opened.</summary>
	static void Open(string page)
	{
		Page = page;
		InAppBrowserBridge.current?.onBrowserFinishedLoading.Invoke(page);
	}

	public static bool IsInAppBrowserOpened() => Page != null;

	public static void CloseBrowser()
	{
		if (Page == null) return;
		Page = null;
		InAppBrowserBridge.current?.onBrowserClosed.Invoke();
	}

	public static void ExecuteJS(string script) => Script = script;
	public static void ClearCache() { }
}

/// <summary>The component the browser reports to; the last one awake is the one it uses.</summary>
public class InAppBrowserBridge : MonoBehaviour
{
	public class BrowserLoadingCallback : UnityEvent<string> { }
	public class BrowserLoadingWithErrorCallback : UnityEvent<string, string> { }

	internal static InAppBrowserBridge current;

	public BrowserLoadingCallback onJSCallback = new BrowserLoadingCallback();
	public BrowserLoadingCallback onBrowserFinishedLoading = new BrowserLoadingCallback();
	public BrowserLoadingWithErrorCallback onBrowserFinishedLoadingWithError = new BrowserLoadingWithErrorCallback();
	public UnityEvent onBrowserClosed = new UnityEvent();
	public UnityEvent onAndroidBackButtonPressed = new UnityEvent();

	void Awake() => current = this;
}
