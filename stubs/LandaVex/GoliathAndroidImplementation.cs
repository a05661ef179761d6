// Stand-in for the Goliath analytics SDK's implementation of the game's GoliathImplementation
// contract: there is no analytics service here, so each event posted is logged, and the settings
// are kept. Built with the game (src/Game.csproj includes it), because the contract is the game's.
using System;
using System.Collections.Generic;
using System.Linq;

namespace LandaVex.Implementations
{
	/// <summary>
	/// Every setter stores its value as a string under a fixed key in one dictionary, and each
	/// getter reads it back: an empty string for a key never set, and 0 when an integer setting is
	/// missing or does not parse. PostEvent numbers events from 1 in posting order, and the
	/// client-init and update events go through it, the init event carrying just its userID and
	/// sessionID. The send and transmission callbacks are dropped, while GoliathStart and
	/// GoliathStop run the last start or stop callback set, if any.
	/// </summary>
	public class GoliathAndroidImplementation : GoliathImplementation
	{
		readonly Dictionary<string, string> m_settings = new Dictionary<string, string>();
		readonly Dictionary<string, string> m_globalParameters = new Dictionary<string, string>();
		int m_posted;
		Action m_onStart, m_onStop;

		string Get(string key) { string value; return m_settings.TryGetValue(key, out value) ? value : string.Empty; }
		int GetInt(string key) { int value; return int.TryParse(Get(key), out value) ? value : 0; }

		public void SetOnStartCallback(Action callback) { m_onStart = callback; }
		public void SetOnStopCallback(Action callback) { m_onStop = callback; }
		public void SetSendSuccessCallback(Action callback) { }
		public void SetSendErrorCallback(Action callback) { }
		public void SetTransmissionSuccessCallback(Action<string, string> callback) { }
		public void SetTransmissionFailureCallback(Action<int, string> callback) { }

		public void Setup(string gameId, string apiKey, string version, string endpointUrl, string hmacKey)
		{
			SetGameId(gameId); SetApiKey(apiKey); SetAppVersion(version); SetHost(endpointUrl); SetHmacKey(hmacKey);
		}

		public string GetAppVersion() { return Get("AppVersion"); }
		public void SetAppVersion(string version) { m_settings["AppVersion"] = version; }
		public string GetUserId() { return Get("UserId"); }
		public void SetUserId(string userId) { m_settings["UserId"] = userId; }
		public string GetSessionId() { return Get("SessionId"); }
		public void SetSessionId(string sessionId) { m_settings["SessionId"] = sessionId; }
		public string GetHost() { return Get("Host"); }
		public void SetHost(string host) { m_settings["Host"] = host; }
		public string GetGameId() { return Get("GameId"); }
		public void SetGameId(string gameId) { m_settings["GameId"] = gameId; }
		public string GetApiKey() { return Get("ApiKey"); }
		public void SetApiKey(string apiKey) { m_settings["ApiKey"] = apiKey; }
		public string GetHmacKey() { return Get("HmacKey"); }
		public void SetHmacKey(string hmacKey) { m_settings["HmacKey"] = hmacKey; }
		public string GetPathForSavedFile() { return Get("PathForSavedFile"); }
		public void SetPathForSavedFile(string path) { m_settings["PathForSavedFile"] = path; }
		public int GetMaxNumberOfEventsPerPackage() { return GetInt("MaxNumberOfEventsPerPackage"); }
		public void SetMaxNumberOfEventsPerPackage(int eventsNumber) { m_settings["MaxNumberOfEventsPerPackage"] = eventsNumber.ToString(); }
		public int GetTransmissionInterval() { return GetInt("TransmissionInterval"); }
		public void SetTransmissionInterval(int interval) { m_settings["TransmissionInterval"] = interval.ToString(); }
		public int GetSerializationInterval() { return GetInt("SerializationInterval"); }
		public void SetSerializationInterval(int interval) { m_settings["SerializationInterval"] = interval.ToString(); }
		public void SetGameName(string gameName) { m_settings["GameName"] = gameName; }
		public void SetEnvironment(string environment) { m_settings["Environment"] = environment; }
		public void SetSender(string sender) { m_settings["Sender"] = sender; }

		/// <summary>Logs the event; returns its number.</summary>
		public int PostEvent(string eventType, Dictionary<string, object> eventParameters)
		{
			UnityEngine.Debug.Log("Goliath: " + eventType + " {" + string.Join(", ", eventParameters.Select(p => p.Key + "=" + p.Value)) + "}");
			return ++m_posted;
		}

		public int PostClientInitEvent(int pushNotificationsEnabled = -1, string pushToken = "", string facebookID = "", string facebookIDforBusiness = "",
			string googlePlusID = "", string googleGamerID = "", string norronorID = "", string dob = "", string gender = "",
			int sDeviceCompromised = -1, string userID = "", string sessionID = "")
		{
			return PostEvent("client.init", new Dictionary<string, object> { { "userID", userID }, { "sessionID", sessionID } });
		}

		public int PostConfigurationUpdateEvent(string latestVersion, string previousVersion = "")
		{
			return PostEvent("client.update", new Dictionary<string, object> { { "latest", latestVersion }, { "previous", previousVersion } });
		}

		public Dictionary<string, string> GetGlobalParameters() { return new Dictionary<string, string>(m_globalParameters); }
		public void SetGlobalParameters(Dictionary<string, object> globalParameters)
		{
			m_globalParameters.Clear();
			foreach (var p in globalParameters) m_globalParameters[p.Key] = Convert.ToString(p.Value);
		}
		public void AddGlobalParameter(string key, string value) { m_globalParameters[key] = value; }
		public void GoliathStart() { if (m_onStart != null) m_onStart(); }
		public void GoliathStop() { if (m_onStop != null) m_onStop(); }
	}
}
