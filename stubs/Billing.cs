// Stand-in for the app store's billing service behind IAP: every purchase and restore answers
// unpaid. Only a test's own call, adding a product id to paid, makes the store report it paid.
using System.Collections.Generic;
using UnityEngine;

public static class Billing
{
	public static HashSet<string> paid = new HashSet<string>();

	public static bool Purchase(string productId)
	{
		bool owned = paid.Contains(productId);
		Debug.Log("Billing: " + productId + (owned ? " paid" : " not paid"));
		return owned;
	}

	public static IEnumerable<string> Restore()
	{
		Debug.Log("Billing: restoring " + paid.Count + " product(s)");
		return paid;
	}
}
