// Stand-in for the M2Mqtt client library (not served): message constants, event arguments and exception as its callers use them.
using System;

namespace uPLibrary.Networking.M2Mqtt
{
    public enum MqttSslProtocols
    {
        None,
        SSLv3,
        TLSv1_0,
        TLSv1_1,
        TLSv1_2
    }
}

namespace uPLibrary.Networking.M2Mqtt.Messages
{
    public abstract class MqttMsgBase
    {
        public const byte QOS_LEVEL_AT_MOST_ONCE = 0x00;
        public const byte QOS_LEVEL_AT_LEAST_ONCE = 0x01;
        public const byte QOS_LEVEL_EXACTLY_ONCE = 0x02;
    }

    /// <summary>
    /// CONNACK return codes of MQTT 3.1.1.
    /// </summary>
    public class MqttMsgConnack : MqttMsgBase
    {
        public const byte CONN_ACCEPTED = 0x00;
        public const byte CONN_REFUSED_PROT_VERS = 0x01;
        public const byte CONN_REFUSED_IDENT_REJECTED = 0x02;
        public const byte CONN_REFUSED_SERVER_UNAVAILABLE = 0x03;
        public const byte CONN_REFUSED_USERNAME_PASSWORD = 0x04;
        public const byte CONN_REFUSED_NOT_AUTHORIZED = 0x05;
    }

    public class MqttMsgPublishEventArgs : EventArgs
    {
        public MqttMsgPublishEventArgs(string topic, byte[] message)
        {
            Topic = topic;
            Message = message;
        }

        public string Topic { get; }
        public byte[] Message { get; }
    }

    public class MqttMsgPublishedEventArgs : EventArgs
    {
        /// <summary>
        /// This stub ignores isPublished, so handlers cannot tell a delivered message from a failed
        /// one, while M2Mqtt's arguments expose it as IsPublished.
        /// </summary>
        public MqttMsgPublishedEventArgs(ushort messageId, bool isPublished) => MessageId = messageId;

        public ushort MessageId { get; }
    }

    public class MqttMsgSubscribedEventArgs : EventArgs
    {
        /// <summary>
        /// Unlike M2Mqtt's, these arguments carry no granted QoS levels.
        /// </summary>
        public MqttMsgSubscribedEventArgs(ushort messageId) => MessageId = messageId;

        public ushort MessageId { get; }
    }

    public class MqttMsgUnsubscribedEventArgs : EventArgs
    {
        public MqttMsgUnsubscribedEventArgs(ushort messageId) => MessageId = messageId;

        public ushort MessageId { get; }
    }
}

namespace uPLibrary.Networking.M2Mqtt.Exceptions
{
    public enum MqttClientErrorCode
    {
        TopicWildcard = 1
    }

    public class MqttClientException : Exception
    {
        public MqttClientException(MqttClientErrorCode errorCode) : base(errorCode.ToString()) => ErrorCode = errorCode;

        public MqttClientErrorCode ErrorCode { get; }
    }
}
