/*
 * Starts the notification manager and records the provider name and registration id that it
 * reports. These are kept in static fields, which stay empty until the callback fires.
 */
using UnityEngine;
using UTNotifications;

public class UTNotiManager {

    private static string _providerName = string.Empty;
    private static string _registrationId = string.Empty;

    public static string providerName { get { return _providerName; } }
    public static string registrationId { get { return _registrationId; } }

    static void OnSendRegistrationId(string providerName, string registrationId) {
        Debug.Log("UTNotiManager.OnSend() : " + providerName + " " + registrationId);

        _providerName = providerName;
        _registrationId = registrationId;
    }

    public static void Initialize() {
        Debug.Log ("UTNotiManager.Initialize()");

        // The handler is attached before Initialize so that an id reported during start-up is
        // captured. Each call to this method adds another subscription.
        Manager.Instance.OnSendRegistrationId += (providerName, registrationId) => OnSendRegistrationId(providerName, registrationId);

        Manager.Instance.Initialize (false, 0, false);
		Manager.Instance.SetBadge (0);
	}
}
