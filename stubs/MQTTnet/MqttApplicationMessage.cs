// Small replacement of the MQTTnet 3 client API that the driver calls (MQTTnet 3 is not served here):
// the message, topic filter and client option types with their builders.
using MQTTnet.Protocol;
using System;
using System.Text;

namespace MQTTnet.Protocol
{
    public enum MqttQualityOfServiceLevel
    {
        AtMostOnce = 0,
        AtLeastOnce = 1,
        ExactlyOnce = 2
    }
}

namespace MQTTnet
{
    public class MqttApplicationMessage
    {
        public string Topic { get; set; }
        public byte[] Payload { get; set; }
        public MqttQualityOfServiceLevel QualityOfServiceLevel { get; set; }
        public bool Retain { get; set; }
    }

    public class MqttApplicationMessageBuilder
    {
        private readonly MqttApplicationMessage message = new MqttApplicationMessage();

        public MqttApplicationMessageBuilder WithTopic(string topic) { message.Topic = topic; return this; }
        public MqttApplicationMessageBuilder WithPayload(string payload) { message.Payload = Encoding.UTF8.GetBytes(payload ?? ""); return this; }
        public MqttApplicationMessageBuilder WithQualityOfServiceLevel(MqttQualityOfServiceLevel qos) { message.QualityOfServiceLevel = qos; return this; }
        public MqttApplicationMessageBuilder WithRetainFlag(bool retain) { message.Retain = retain; return this; }
        /// <summary>
        /// Build hands back the same message object on every call, so a later With call also
        /// changes messages already built; MQTTnet 3 creates a new message on each Build.
        /// </summary>
        public MqttApplicationMessage Build() { return message; }
    }

    public class MqttTopicFilter
    {
        public string Topic { get; set; }
        public MqttQualityOfServiceLevel QualityOfServiceLevel { get; set; }
    }

    public class TopicFilterBuilder
    {
        private readonly MqttTopicFilter filter = new MqttTopicFilter();

        public TopicFilterBuilder WithTopic(string topic) { filter.Topic = topic; return this; }
        public TopicFilterBuilder WithQualityOfServiceLevel(MqttQualityOfServiceLevel qos) { filter.QualityOfServiceLevel = qos; return this; }
        /// <summary>
        /// This stub's Build also returns one shared filter object, where MQTTnet 3 builds a new
        /// filter on each call.
        /// </summary>
        public MqttTopicFilter Build() { return filter; }
    }
}

namespace MQTTnet.Client
{
    public class MqttApplicationMessageReceivedEventArgs : EventArgs
    {
        public MqttApplicationMessage ApplicationMessage { get; set; }
    }
}

namespace MQTTnet.Client.Options
{
    public class MqttClientOptions
    {
        public string ClientId, UserName, Password, Server;
        public int Port;
        public bool CleanSession, UseTls;
    }

    public class MqttClientOptionsBuilder
    {
        private readonly MqttClientOptions options = new MqttClientOptions();

        public MqttClientOptionsBuilder WithClientId(string clientId) { options.ClientId = clientId; return this; }
        public MqttClientOptionsBuilder WithCredentials(string user, string password) { options.UserName = user; options.Password = password; return this; }
        public MqttClientOptionsBuilder WithTcpServer(string server, int port) { options.Server = server; options.Port = port; return this; }
        public MqttClientOptionsBuilder WithCleanSession(bool clean) { options.CleanSession = clean; return this; }
        public MqttClientOptionsBuilder WithTls() { options.UseTls = true; return this; }
        public MqttClientOptions Build() { return options; }
    }
}
