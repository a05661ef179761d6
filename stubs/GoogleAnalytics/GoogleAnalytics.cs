// Stand-in for the Google Analytics plugin: each event is logged instead of sent.
using UnityEngine;

public static class GoogleAnalytics
{
	public static void SendEvent(string category, string action, string label)
	{
		Debug.Log("GoogleAnalytics: event " + category + " / " + action + " / " + label);
	}

	public static void SendEventPurchase(string productId, int amount)
	{
		Debug.Log("GoogleAnalytics: purchase " + productId + " x" + amount);
	}
}
