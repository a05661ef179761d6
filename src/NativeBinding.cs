using UnityEngine;
using System.Runtime.InteropServices;
public class NativeBinding {
	
	[DllImport("__Internal")]
	private static extern void _startNewsfeed( string applicationID );
	[DllImport("__Internal")]
	private static extern uint _showBoard();
	[DllImport("__Internal")]
	private static extern uint _showUrgentBoard();
	[DllImport("__Internal")]
	private static extern uint _mc_displayMoreGamesPage();
	[DllImport("__Internal")]
	private static extern uint _mc_displayCorporateInfo();
	[DllImport("__Internal")]
	private static extern uint _mc_displayPrivacyPolicy();

	[DllImport("__Internal")]
	private static extern uint _mc_displayTermsAndConditions();

	public static void StartNewsfeed( string applicationID ) {
#if UNITY_IOS
		_startNewsfeed( applicationID );
#endif
	}
	public static uint ShowBoard() {
#if UNITY_IOS
		return _showBoard();
#endif
        return 0;
	}
    
	public static uint ShowUrgentBoard() {
#if UNITY_IOS
		return _showUrgentBoard();
#endif
        return 0;
	}

    public static void DisplayMoreGamesPage()
    {
#if UNITY_IOS
        _mc_displayMoreGamesPage();
#endif
    }

    public static void DisplayCorporateInfo()
    {
#if UNITY_IOS
        _mc_displayCorporateInfo();
#endif
    }

    public static void DisplayPrivacyPolicy()
    {
#if UNITY_IOS
        _mc_displayPrivacyPolicy();
#endif
    }

    public static void DisplayTermsAndConditions()
    {
#if UNITY_IOS
        _mc_displayTermsAndConditions();
#endif
    }
}
