/*
 * Holds MQTT connect options in internal fields. The constructor fills them with defaults, and
 * chained With methods change them, each returning the same instance. Each call overwrites the
 * fields it sets, so the last call wins: WithCleanSession and WithPersistentSession both write
 * CleanSession.
 */
using System;

namespace Calrevel.Net
{
    public class MqttConnectionSettings
    {
        internal string ClientId;

        internal string Username;
        internal string Password;

        internal bool CleanSession;

        internal bool WillRetain;
        internal QOS WillQOS;
        internal string WillTopic;
        internal string WillMessage;
        
        internal ushort KeepAlivePeriod;

        /// <summary>
        /// Defaults are a fresh GUID client id, empty credentials and will topic and message, will
        /// QoS AtMostOnce without retain, a keep-alive of 60 and a clean session.
        /// </summary>
        public MqttConnectionSettings()
        {
            ClientId = Guid.NewGuid().ToString();

            Username = String.Empty;
            Password = String.Empty;

            WillRetain = false;
            WillQOS = QOS.AtMostOnce;
            WillTopic = String.Empty;
            WillMessage = String.Empty;

            KeepAlivePeriod = 60;

            CleanSession = true;
        }

        /// <summary>
        /// Replaces the client id with the prefix, a hyphen and a new GUID, so "cam" gives "cam-"
        /// followed by 36 GUID characters; each call makes a new id.
        /// </summary>
        public MqttConnectionSettings WithClientIdPrefix(string prefix)
        {
            ClientId = prefix + "-" + Guid.NewGuid().ToString();
            return this;
        }

        public MqttConnectionSettings WithClientId(string clientId)
        {
            ClientId = clientId;
            return this;
        }

        public MqttConnectionSettings WithCredentials(string username, string password)
        {
            Username = username;
            Password = password;
            return this;
        }

        public MqttConnectionSettings WithTestament(string topic, string message, QOS qos, bool retain)
        {
            WillTopic = topic;
            WillMessage = message;
            WillRetain = retain;
            WillQOS = qos;

            return this;
        }

        public MqttConnectionSettings WithKeepAlivePeriod(ushort keepAlivePeriod)
        {
            KeepAlivePeriod = keepAlivePeriod;
            return this;
        }

        public MqttConnectionSettings WithCleanSession()
        {
            CleanSession = true;
            return this;
        }

        public MqttConnectionSettings WithPersistentSession()
        {
            CleanSession = false;
            return this;
        }
    }
}
