/*
 * Receives SDK result events as public methods and forwards some of them to Action<string>
 * callbacks assigned from outside. Login success and failure go to LoginCallback, and payment
 * success and failure go to PayCallback. Both exit events go to LoginExitCallback, and a user
 * leaving payment goes to PayExitCallback. The remaining handlers only log.
 */
using System;
using UnityEngine;

public class UCCallbackMessage : MonoBehaviour
{
    public Action<string> LoginCallback;
    public Action<string> LoginExitCallback;
    public Action<string> PayCallback;
    public Action<string> PayExitCallback;
    void Awake()
    {
        // Keeps the object through scene loads, so the callbacks stored on it survive a scene
        // change.
        DontDestroyOnLoad(gameObject);
    }

    public void onInitSucc()
    {
        Debug.Log("===== onInitSucc =====");
    }

    public void onInitFailed(string code)
    {
        Debug.Log("===== onInitFailed =====");
    }

    public void onLoginSucc(string msg)
    {
        // Each invoke is guarded by a null check, so an event that comes before a callback is set
        // is dropped.
        if (LoginCallback != null)
        {
            LoginCallback(msg);
        }
    }

    public void onLoginFailed(string msg)
    {
        if (LoginCallback != null)
        {
            LoginCallback(msg);
        }
    }

    public void onLogoutSucc()
    {
        Debug.Log("===== onLogoutSucc =====");
    }

    public void onLogoutFailed(string code)
    {
        Debug.Log("===== onLogoutFailed =====");
    }

    public void onExitSucc()
    {
        Debug.Log("===== onExitSucc =====");
        if (LoginExitCallback != null)
        {
            // The exit handlers pass null rather than a code, so the callback cannot tell success
            // from cancel by its argument.
            LoginExitCallback(null);
        }
    }

    public void onExitCanceled(string code)
    {
        Debug.Log("===== onExitCanceled ===== ");
        if (LoginExitCallback != null)
        {
            LoginExitCallback(null);
        }
    }

    public void onCreateOrderSucc(string msg)
    {
        Debug.Log("===== onCreateOrderSucc ===== " + msg);

    }

    public void onPayUserExit(string msg)
    {
        Debug.Log("===== onPayUserExit ===== " + msg);
        if (PayExitCallback != null)
        {
            PayExitCallback(msg);
        }
    }

    public void onExecuteSucc(string msg)
    {
        if (PayCallback != null)
        {
            PayCallback(msg);
        }
    }

    public void onExecuteFailed(string msg)
    {
        if (PayCallback != null)
        {
            PayCallback(msg);
        }
    }

    public void onShowPageResult(string msg)
    {
        Debug.Log("===== onShowPageResult =====" + msg);
    }
}
