// Stand-in for the billing service (not rebuilt): every purchase is left unpaid, unless a test's
// own call has set paid; a paid purchase raises purchaseSucceededEvent with its sku.
using System;
using UnityEngine;

public static class GoogleIAB
{
	public static bool paid;
	public static event Action<string> purchaseSucceededEvent;

	public static void purchaseProduct (string sku)
	{
		MonoBehaviour.print ("billing: " + sku + (paid ? " paid" : " not paid"));
		if (paid)
			purchaseSucceededEvent?.Invoke (sku);
	}
}
