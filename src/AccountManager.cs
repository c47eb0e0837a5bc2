/*
 * Wraps Facebook SDK setup and login for Lua callers. Init starts SDK initialization once, and
 * Initialized turns true only when the SDK calls back. Login asks for profile and email read
 * permissions and sends the raw login result to AuthCallback.
 */
using System;
using System.Collections.Generic;
using SLua;
using Facebook.Unity;
using UnityEngine.UI;
using UnityEngine;

[CustomLuaClass]
public class AccountManager {
    private static System.Action<string> m_authCallback = null;
    public static System.Action<string> AuthCallback {
        get { return m_authCallback; }
        set { m_authCallback = value; }
    }

    /// <summary>
    /// m_tryInit blocks repeat FB.Init calls even before the callback sets m_init.
    /// </summary>
    private static bool m_init = false, m_tryInit = false;
    public static bool Initialized => m_init;

    public static void Init() {
        if (!m_tryInit)
        {
            m_tryInit = true;
            FB.Init(InitCallback);
        }
    }

    public static void InitCallback() {
        m_init = true;
    }

    public static void Login()	{
        FB.LogInWithReadPermissions (
            new List<string> {
                "public_profile",
                "email"
            }, LoginCallback
        );
    }

    /// <summary>
    /// AuthCallback must be set before Login, because it is called whether or not the login failed;
    /// on an error the session is logged out first.
    /// </summary>
    static void LoginCallback (ILoginResult result) {
        if (result.Error != null) {
            Debug.Log ("Facebook login error: " + result.Error);
            FB.LogOut ();
        }
        else {
            Debug.Log ("Facebook login successfully");
        }
        Debug.Log("Facebook login result received");
        m_authCallback(result.RawResult);
    }
}
