// Stand-in of Prime31's Google Play billing plug-in (GoogleIAB, GoogleIABManager). There is no store to
// pay here: a purchase asked for stays unpaid, and only a test's own call completes one.
using System;
using UnityEngine;

namespace Prime31
{
	public static class GoogleIAB
	{
		public static void init(string publicKey) { Debug.Log("GoogleIAB: billing stand-in, no store"); }

		public static void purchaseProduct(string sku) { Debug.Log("GoogleIAB: " + sku + " not paid"); }
	}

	public static class GoogleIABManager
	{
		public static event Action<string> purchaseSucceededEvent;

		// a test's own call: the store completed the purchase of this product
		public static void CompletePurchase(string sku)
		{
			if (purchaseSucceededEvent != null) purchaseSucceededEvent(sku);
		}
	}
}
