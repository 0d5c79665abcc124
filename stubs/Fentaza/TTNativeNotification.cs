// Stand-in for Fentaza's native notification SDK (Fentaza.NativeNotification): prints each scheduled notification and keeps it scheduled until cancelled.
using System.Collections.Generic;
using UnityEngine;

namespace Fentaza.NativeNotification
{
	public interface INativeNotificationResult
	{
		int Id { get; }
		string Title { get; }
		string Message { get; }
		float DelaySeconds { get; }
	}

	public static class TTNativeNotification
	{
		class Notification : INativeNotificationResult
		{
			public int Id { get; set; }
			public string Title { get; set; }
			public string Message { get; set; }
			public float DelaySeconds { get; set; }
		}

		static List<INativeNotificationResult> scheduled = new List<INativeNotificationResult>();

		/// <summary>Hook for the player and tests: the notifications scheduled now.</summary>
		public static IList<INativeNotificationResult> Scheduled
		{
			get { return scheduled.AsReadOnly(); }
		}

		public static void Init()
		{
			Debug.Log("[Notification] Init");
		}

		/// <summary>Builds a notification; it is scheduled only by Dispatch.</summary>
		public static INativeNotificationResult CreateNotification(int id, string title, string message, float delaySeconds)
		{
			Notification n = new Notification();
			n.Id = id;
			n.Title = title;
			n.Message = message;
			n.DelaySeconds = delaySeconds;
			return n;
		}

		/// <summary>Schedules each one; one with the same id as a scheduled one replaces it.</summary>
		public static void Dispatch(IList<INativeNotificationResult> notifications)
		{
			if (notifications == null)
				return;
			for (int i = 0; i < notifications.Count; i++)
			{
				INativeNotificationResult n = notifications[i];
				if (n == null)
					continue;
				Remove(n.Id);
				scheduled.Add(n);
				Debug.Log("[Notification] scheduled #" + n.Id + " in " + n.DelaySeconds + "s: " + n.Title + " - " + n.Message);
			}
		}

		public static void CancelScheduledNotification(int id)
		{
			if (Remove(id))
				Debug.Log("[Notification] cancelled #" + id);
		}

		public static void CancelAllScheduledNotification()
		{
			Debug.Log("[Notification] cancelled all (" + scheduled.Count + ")");
			scheduled.Clear();
		}

		static bool Remove(int id)
		{
			for (int i = 0; i < scheduled.Count; i++)
			{
				if (scheduled[i].Id == id)
				{
					scheduled.RemoveAt(i);
					return true;
				}
			}
			return false;
		}
	}
}
