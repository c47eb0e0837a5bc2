/*
 * Declares private native functions for the partial UCGameSdk class, bound through
 * DllImport("__Internal"), which resolves them in the app's own linked code. Four take one string
 * named json, and three take nothing.
 */
using System.Runtime.InteropServices;

public partial class UCGameSdk
{
    [DllImport("__Internal")]
    private static extern void _IOSInitSDK(string json);

    [DllImport("__Internal")]
    private static extern void _IOSLogin();

    [DllImport("__Internal")]
    private static extern void _IOSLogout();

    [DllImport("__Internal")]
    private static extern void _IOSSubmitExtendData(string json);

    [DllImport("__Internal")]
    private static extern void _IOSPurchase(string json);

    [DllImport("__Internal")]
    private static extern void _IOSShowPage(string json);

    [DllImport("__Internal")]
    private static extern void _IOSExitSdk();
}
