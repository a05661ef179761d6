// Stand-in for the Google Mobile Ads SDK's request and event argument types, named by the game's
// ad client interfaces.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}
}
