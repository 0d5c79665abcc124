// Stand-in for Fentaza's Fentaza.Utilities.UserSupport: prints the support e-mail it would open.
using System;
using UnityEngine;

namespace Fentaza.Utilities
{
	public static class UserSupport
	{
		public static void SendSupportEmail()
		{
			Debug.Log("[UserSupport] SendSupportEmail: support e-mail from " + Environment.OSVersion
				+ " at " + DateTime.Now.ToString("u"));
		}
	}
}
