/*
 * Adds a creation timestamp and a QoS number to the MQTTnet message, so cached payloads can be
 * aged and resubscribed.
 */
using MQTTnet.Client;
using System;

namespace MQTT
{
    public class CustomMqttApplicationMessage : MQTTnet.MqttApplicationMessage
    {
        public CustomMqttApplicationMessage()
        {
            this.Timestamp = DateTime.Now;
        }

        public DateTime Timestamp { get; set; }

        public int QOS { get; set; }

        public bool Reatain { get; set; }
    }
}
