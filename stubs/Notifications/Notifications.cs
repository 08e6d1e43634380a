// Stand-in for the device's local-notification plugin (Notification, NotificationManager): it keeps
// the scheduled notifications by id; nothing reaches a device.
using System.Collections.Generic;

public class Notification
{
	public Notification(string id, string title, string body) { }
	public long DelayMs { get; internal set; }
	public void EnableSound(bool enabled) { }
	public void SetSticky(bool sticky) { }
}

public static class NotificationManager
{
	/// <summary>The scheduled notifications, by id.</summary>
	public static readonly Dictionary<int, Notification> Scheduled = new Dictionary<int, Notification>();

	public static void ShowNotification(int id, Notification notification, long delayMs, long repeatMs)
	{
		notification.DelayMs = delayMs;
		Scheduled[id] = notification;
	}

	public static void Cancel(int id) { Scheduled.Remove(id); }
}
