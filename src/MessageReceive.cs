/*
 * Pairs a received value, held as an untyped object, with a status string.
 */
namespace MQTT
{
    public class MessageReceive
    {
        public object Value { get; set; }

        public string Status { get; set; }
    }
}
