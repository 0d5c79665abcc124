// Stand-in for Fentaza's billing SDK (Fentaza.IAP): a purchase is not paid (a failed result) unless a test has set purchases to succeed.
using System;
using UnityEngine;

namespace Fentaza.IAP
{
	public class PurchaseResult
	{
		public bool IsSuccess { get; set; }
		public Exception Error { get; set; }
	}

	public static class TTIAP
	{
		static bool testPurchaseSucceeds;

		/// <summary>Test hook only (nothing in the player calls it): makes the next purchases paid or not.</summary>
		public static void SetTestPurchaseSucceeds(bool succeeds)
		{
			testPurchaseSucceeds = succeeds;
		}

		public static void Purchase(string productId, Action<PurchaseResult> callback)
		{
			PurchaseResult result = new PurchaseResult();
			if (testPurchaseSucceeds)
			{
				result.IsSuccess = true;
				Debug.Log("[IAP] Purchase " + productId + ": paid");
			}
			else
			{
				result.Error = new Exception("Purchase of " + productId + " was not paid (no billing in this build)");
				Debug.Log("[IAP] Purchase " + productId + ": not paid");
			}
			if (callback != null)
				callback(result);
		}
	}
}
