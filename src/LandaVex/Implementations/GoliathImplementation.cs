using System;
using System.Collections.Generic;

namespace LandaVex.Implementations
{
    /// <summary>
    /// Contract each platform back end fills in. Every setting has a getter and setter pair, and
    /// the callbacks report start, stop, send and transmission outcomes.
    /// </summary>
    public interface GoliathImplementation
    {
        #region Setup

        /// <summary>
        /// Plain Action callbacks carry no data, so start, stop and send handlers receive no detail
        /// about the event.
        /// </summary>
        void SetOnStartCallback(Action callback);

        void SetOnStopCallback(Action callback);

        void SetSendSuccessCallback(Action callback);

        void SetSendErrorCallback(Action callback);

        /// <summary>
        /// Success and failure handlers take different argument types, Action&lt;string, string&gt;
        /// versus Action&lt;int, string&gt;, so one method cannot serve both.
        /// </summary>
        void SetTransmissionSuccessCallback(Action<string, string> callback);

        void SetTransmissionFailureCallback(Action<int, string> callback);

        /// <summary>
        /// Setup receives gameId, apiKey, version and hmacKey together with the endpoint. The same
        /// fields also have individual setters below.
        /// </summary>
        void Setup(string gameId, string apiKey, string version,
                   string endpointUrl, string hmacKey);
        #endregion Setup

        #region Goliath getters and setters

        // AppVersion

        string GetAppVersion();

        void SetAppVersion(string version);

        // UserId

        string GetUserId();

        void SetUserId(string userId);

        // SessionId

        string GetSessionId();

        void SetSessionId(string sessionId);

        // Host

        string GetHost();

        void SetHost(string host);

        // GameId

        string GetGameId();

        void SetGameId(string gameId);

        // ApiKey

        string GetApiKey();

        void SetApiKey(string apiKey);

        // HmacKey

        string GetHmacKey();

        void SetHmacKey(string hmacKey);

        // PathForSavedFile

        string GetPathForSavedFile();

        void SetPathForSavedFile(string path);

        // MaxNumberOfEventsPerPackage

        int GetMaxNumberOfEventsPerPackage();

        /// <summary>
        /// A count of events per package. The interface itself places no bound on the value.
        /// </summary>
        void SetMaxNumberOfEventsPerPackage(int eventsNumber);

        // TransmissionInterval (in seconds)

        int GetTransmissionInterval();

        /// <summary>
        /// Both intervals are in seconds. A value meant as milliseconds lands 1000 times too long,
        /// e.g. 60000 is about 16.7 hours.
        /// </summary>
        void SetTransmissionInterval(int interval);

        // SerializationInterval (in seconds)

        int GetSerializationInterval();

        void SetSerializationInterval(int interval);

        #endregion Goliath getters and setters

        #region Request building additional getters and setters

        /// <summary>
        /// These three only set request-building values; the interface gives no getters for them.
        /// </summary>
        void SetGameName(string gameName);

        void SetEnvironment(string environment);

        void SetSender(string sender);

        #endregion Request building additional getters and setters

        #region Goliath methods

        /// <summary>
        /// Post the specified event type and event parameters.
        /// A typical use would be a directly logging a gameplay event like : 
        /// var parameters = new Dictionary<String, Object>(); 
        /// parameters["type"] = "rock"; 
        /// parameters["hardness"] = 25; 
        /// _goliath.PostEvent ("game.world.rock.broken", parameters);
        /// </summary>
        /// <returns>The post.</returns>
        /// <param name="eventType">Event type.</param>
        /// <param name="eventParameters">Event parameters.</param>
        int PostEvent(string eventType, Dictionary<string, object> eventParameters);

        /// <summary>
        /// Send this event to notify that the device has been initialized
        /// </summary>
        int PostClientInitEvent(int pushNotificationsEnabled = -1,
                                string pushToken = "",
                                string facebookID = "",
                                string facebookIDforBusiness = "",
                                string googlePlusID = "",
                                string googleGamerID = "",
                                string norronorID = "",
                                string dob = "",
                                string gender = "",
                                int sDeviceCompromised = -1,
                                string userID = "",
                                string sessionID = "");

        /// <summary>
        /// Send an event to notify that the app has been successfully updated
        /// </summary>
        /// <param name="latestVersion">The latest running version.</param>
        /// <param name="previousVersion">The previous running version.</param>
        int PostConfigurationUpdateEvent(string latestVersion, string previousVersion = "");

        /// <summary>
        /// Get all the global parameters
        /// </summary>
        Dictionary<string, string> GetGlobalParameters();

        /// <summary>
        /// Takes object values, but GetGlobalParameters returns strings, so reading back does not
        /// return the original objects.
        /// </summary>
        void SetGlobalParameters(Dictionary<string, object> globalParameters);

        /// <summary>
        /// Add a global parameter to the map loaded at start
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        void AddGlobalParameter(string key, string value);

        /// <summary>
        /// Start Goliath SDK manually for all Platforms.
        /// </summary>
        void GoliathStart();

        /// <summary>
        /// Stop Goliath SDK manually for all Platforms.
        /// </summary>
        void GoliathStop();

        #endregion Goliath methods
    }
}
