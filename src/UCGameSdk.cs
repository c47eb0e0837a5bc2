/*
 * Wraps native iOS calls in static methods. Each method acts only when Application.platform is
 * IPhonePlayer and does nothing on any other platform, the editor included. Methods that take a
 * Dictionary first serialize it with MiniJSON into a JSON string and pass that across. The values
 * must therefore be types MiniJSON can write.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class UCGameSdk : MonoBehaviour
{
    public static void initSDK(Dictionary<string,object> _data)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // The JSON is logged before it is passed on, so the exact payload shows up in the
            // device log.
            string json = MiniJSON.Json.Serialize(_data);
            Debug.Log("Melvotor Ios init_sdk param json = "+ json);
            _IOSInitSDK(json);
        }
    }

    public static void login()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _IOSLogin();
        }
    }

    public static void logout()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _IOSLogout();
        }
    }

    public static void submitRoleData(Dictionary<string, object> _data) 
	{
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string json = MiniJSON.Json.Serialize(_data);
            // Unlike initSDK, pay and showPage, this method does not log the role-data JSON.
            _IOSSubmitExtendData(json);
        }
    }

    public static void pay(Dictionary<string, object> _data)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string json = MiniJSON.Json.Serialize(_data);
            Debug.Log("Melvotor Ios pay param json = " + json);
            _IOSPurchase(json);
        }
    }

    public static void showPage(Dictionary<string, object> _data)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string json = MiniJSON.Json.Serialize(_data);
            Debug.Log("Melvotor Ios showPage param json = " + json);
            _IOSShowPage(json);
        }
    }

    public static void exitSDK()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _IOSExitSdk();
        }
    }

    public static void log(string _data)
    {
    }
}
