// Stand-in for the Tapjoy SDK (offerwall): there is no Tapjoy service here. Connecting with a key
// succeeds; a placement created by name requests content, which is then available and ready; shown
// content is dismissed by the user on a later frame. Answers come on a later frame, as the SDK's
// callbacks do. A test may make the next content request fail.
using System;

namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public static event Action OnConnectSuccess;
		public static event Action OnConnectFailure;

		public static bool IsConnected { get; private set; }

		public static void Connect(string sdkKey)
		{
			TapjoyCallbacks.Answer(() =>
			{
				IsConnected = !string.IsNullOrEmpty(sdkKey);
				UnityEngine.Debug.Log("Tapjoy: " + (IsConnected ? "connected" : "connect failed"));
				Action handler = IsConnected ? OnConnectSuccess : OnConnectFailure;
				if (handler != null) handler();
			});
		}

		public static void SetUserID(string userId) { UnityEngine.Debug.Log("Tapjoy: user " + userId); }
		public static void SetUserConsent(string consent) { UnityEngine.Debug.Log("Tapjoy: user consent given"); }
		public static void SubjectToGDPR(bool subject) { UnityEngine.Debug.Log("Tapjoy: subject to GDPR " + subject); }
	}

	public class TJActionRequest
	{
		public void Completed() { UnityEngine.Debug.Log("Tapjoy: action request completed"); }
	}

	public class TJPlacement
	{
		public static event Action<TJPlacement> OnRequestSuccess;
		public static event Action<TJPlacement, string> OnRequestFailure;
		public static event Action<TJPlacement> OnContentReady;
		public static event Action<TJPlacement> OnContentShow;
		public static event Action<TJPlacement> OnContentDismiss;
		public static event Action<TJPlacement, TJActionRequest, string> OnPurchaseRequest;
		public static event Action<TJPlacement, TJActionRequest, string, int> OnRewardRequest;

		/// <summary>Only a test's own call sets it: the next content request fails.</summary>
		public static bool failNextRequest { get; set; }

		readonly string m_name;
		bool m_hasContent;

		TJPlacement(string name) { m_name = name; }

		public static TJPlacement CreatePlacement(string name) { return new TJPlacement(name); }

		public string GetName() { return m_name; }
		public bool IsContentAvailable() { return m_hasContent; }
		public bool IsContentReady() { return m_hasContent; }

		public void RequestContent()
		{
			bool fail = failNextRequest || !Tapjoy.IsConnected;
			failNextRequest = false;
			TapjoyCallbacks.Answer(() =>
			{
				if (fail)
				{
					UnityEngine.Debug.Log("Tapjoy: content request for " + m_name + " failed");
					if (OnRequestFailure != null) OnRequestFailure(this, "no content");
					return;
				}
				m_hasContent = true;
				UnityEngine.Debug.Log("Tapjoy: content for " + m_name + " ready");
				if (OnRequestSuccess != null) OnRequestSuccess(this);
				if (OnContentReady != null) OnContentReady(this);
			});
		}

		/// <summary>Shows the offerwall; the user leaves it on a later frame.</summary>
		public void ShowContent()
		{
			if (!m_hasContent) return;
			m_hasContent = false;
			UnityEngine.Debug.Log("Tapjoy: showing " + m_name);
			if (OnContentShow != null) OnContentShow(this);
			TapjoyCallbacks.Answer(() =>
			{
				UnityEngine.Debug.Log("Tapjoy: " + m_name + " dismissed");
				if (OnContentDismiss != null) OnContentDismiss(this);
			});
		}
	}

	sealed class TapjoyCallbacks : Prime31.PluginManager<TapjoyCallbacks> { }
}
