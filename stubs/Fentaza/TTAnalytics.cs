// Stand-in for Fentaza's analytics SDK (Fentaza.Analytics, .Analytics.Amazon): prints each queued event with its fields and hands out generated session and Cognito ids.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Fentaza.Analytics
{
	public class AnalyticsDataExtension
	{
		// one session per run; the Cognito identity is generated on first request
		internal readonly string sessionId = Guid.NewGuid().ToString();
		internal string cognitoId;
	}

	public static class TTAnalytics
	{
		static AnalyticsDataExtension dataExtension = new AnalyticsDataExtension();

		public static AnalyticsDataExtension DataExtension
		{
			get { return dataExtension; }
		}

		public static void QueueCustomEvent(string eventName, Dictionary<string, object> data)
		{
			StringBuilder line = new StringBuilder();
			line.Append("[Analytics] ").Append(eventName);
			if (data != null)
			{
				foreach (KeyValuePair<string, object> field in data)
				{
					line.Append(' ').Append(field.Key).Append('=').Append(field.Value == null ? "null" : field.Value.ToString());
				}
			}
			Debug.Log(line.ToString());
		}
	}
}

namespace Fentaza.Analytics.Amazon
{
	public static class AmazonDataExtensions
	{
		public static void GetAmazonSessionId(this AnalyticsDataExtension ext, Action<string> callback)
		{
			if (callback != null)
				callback(ext.sessionId);
		}

		public static void GetAmazonCognitoId(this AnalyticsDataExtension ext, Action<string> callback)
		{
			if (ext.cognitoId == null)
				ext.cognitoId = Guid.NewGuid().ToString();
			if (callback != null)
				callback(ext.cognitoId);
		}
	}
}
