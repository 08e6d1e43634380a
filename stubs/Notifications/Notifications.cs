// Stand-in for the device's local-notification plugin (Notification, NotificationManager): it keeps
// the scheduled notifications by id; nothing reaches a device.
using System.Collections.Generic;

public class Notification
{
	public Notification(string id, string title, string body) { this.Id = id; this.Title = title; this.Body = body; }
	public string Id { get; }
	public string Title { get; }
	public string Body { get; }
	public bool Sound { get; private set; }
	public bool Sticky { get; private set; }
	public long DelayMs { get; internal set; }
	public long RepeatMs { get; internal set; }
	public void EnableSound(bool enabled) { this.Sound = enabled; }
	public void SetSticky(bool sticky) { this.Sticky = sticky; }
}

public static class NotificationManager
{
	/// <summary>The scheduled notifications, by id.</summary>
	public static readonly Dictionary<int, Notification> Scheduled = new Dictionary<int, Notification>();

	public static void ShowNotification(int id, Notification notification, long delayMs, long repeatMs)
	{
		notification.DelayMs = delayMs;
		notification.RepeatMs = repeatMs;
		Scheduled[id] = notification;
	}

	public static void Cancel(int id) { Scheduled.Remove(id); }
}
