// Stand-in for the UTNotifications push plugin: no push service here; Initialize registers locally and reports a new id.
using System;

namespace UTNotifications
{
	public class Manager
	{
		const string ProviderName = "local";

		public static Manager Instance { get; } = new Manager();

		public event Action<string, string> OnSendRegistrationId;

		public void Initialize(bool willHandleReceivedNotifications, int startId, bool incrementalId) =>
			OnSendRegistrationId?.Invoke(ProviderName, Guid.NewGuid().ToString("N"));

		public void SetBadge(int count) { }
	}
}
