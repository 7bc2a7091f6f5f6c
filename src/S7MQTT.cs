/*
 * Maps driver tag reads and writes onto MQTT topics through an MQTTnet managed client.
 * ConnectAsync parses the '!'-separated channel address (server, port, user, password, and the
 * staleness timeout at index 7) and starts the client with a 15-second reconnect delay. Read
 * subscribes on demand to the topic named by a 'topic.qos.retain' tag address and caches an entry
 * for it, which the receive handler overwrites with each payload and its arrival time. Read
 * converts the cached text to the tag type and returns null when disconnected, stale or
 * unparsable; Write validates text against the type and publishes it.
 */
using ATDriver_Server;
using MQTTnet;
using MQTTnet.Client;
using MQTTnet.Client.Options;
using MQTTnet.Extensions.ManagedClient;
using MQTTnet.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MQTT
{
    public class S7MQTT : IATDriver, IDisposable
    {
        public static string ComputerId;
        private System.Timers.Timer checkTimer;
        public IManagedMqttClient client = new MqttFactory().CreateManagedMqttClient();
        public ManagedMqttClientOptions managedOptions;
        /// <summary>
        /// Topic cache: Read appends entries and the receive handler swaps in the latest payload
        /// and arrival time, each under a lock on the list; ConnectAsync resubscribes every entry.
        /// </summary>
        public List<CustomMqttApplicationMessage> buf_message = new List<CustomMqttApplicationMessage>();
        protected String _ChannelName, _DeviceName, _DeviceID, _DeviceNameDesignMode, _DeviceIDDesignMode, _TagName, _TagAddress, _TagType, _TagClientAccess;
        protected String _TagDescription, _TagNameDesignMode, _TagClientAccessDesignMode, _TagAddressDesignMode, _TagTypeDesignMode;
        /// <summary>
        /// Split channel address; index 7 is Read's staleness limit in milliseconds, such as 120000
        /// from the settings panel.
        /// </summary>
        protected String[] _ChannelAddress;
        protected ErrorCodes _Error;
        protected UserControl _ctlChannelAddress, _ctlDeviceDesign, _ctlTagDesign;
        public int ResponseTimout = 500;
        public List<int> _demmodbus = new List<int>();
        public List<DateTime> _oldtimespan = new List<DateTime>();
        public List<int> _demtimespan = new List<int>();
        /// <summary>
        /// Static, so shared by every instance: true after a disconnect, false after a connect, and
        /// Read returns null while it is true.
        /// </summary>
        public static bool status_connect = false;
        protected bool _DeviceDataOrder = true;
        /// <summary>
        /// Cleared once countExit reaches 2 and never set again here, ending all on-demand
        /// subscriptions.
        /// </summary>
        private bool bit_subcribe = true;
        public static bool load_driver = true;
        private bool successConnect = false;
        /// <summary>
        /// Accumulates duplicate-topic matches across Read calls and is never reset.
        /// </summary>
        private int countExit = 0;
        private int time_out;
        /// <summary>
        /// Static last subscribed topic; it blocks only an immediate repeat of the same tag.
        /// </summary>
        private static string tagname_sup = null;
        /// <summary>
        /// Static and only ever set true, when Read sees an empty buffer; subscribing stays off
        /// until then.
        /// </summary>
        private static bool buf_messNone = false;
        public ATDriverTypes ATDriverType { get { return ATDriverTypes.ETHERNET_SLAVE; } }
        /// <summary>
        /// The setter casts, so assigning anything but an IManagedMqttClient throws
        /// InvalidCastException.
        /// </summary>
        public object LowLowDriver { get { return client; } set { client = (IManagedMqttClient)value; } }
        public String ChannelName { set { _ChannelName = value; } get { return _ChannelName; } }
        /// <summary>
        /// The setter splits on '!' and shows a message box on failure, such as a null value; the
        /// getter rejoins indices 0 to 8 and throws unless at least nine parts were set.
        /// </summary>
        public String ChannelAddress { set { try { _ChannelAddress = value.Split('!'); } catch { MessageBox.Show("12"); } } get { return _ChannelAddress[0] + "!" + _ChannelAddress[1] + "!" + _ChannelAddress[2] + "!" + _ChannelAddress[3] + "!" + _ChannelAddress[4] + "!" + _ChannelAddress[5] + "!" + _ChannelAddress[6] + "!" + _ChannelAddress[7] + "!" + _ChannelAddress[8]; } }
        public String DeviceName { set { _DeviceName = value; } get { return _DeviceName; } }
        public String DeviceID { set { _DeviceID = value; } get { return _DeviceID; } }
        public String TagName { set { _TagName = value; } get { return _TagName; } }
        public String TagAddress { set { _TagAddress = value; } get { return _TagAddress; } }
        public String TagType { set { _TagType = value; } get { return _TagType; } }
        public String TagClientAccess { set { _TagClientAccess = value; } get { return _TagClientAccess; } }
        public String TagDescription { set { _TagDescription = value; } get { return _TagDescription; } }
        public String DeviceNameDesignMode { set { _DeviceNameDesignMode = value; } get { return _DeviceNameDesignMode; } }
        public String DeviceIDDesignMode { set { _DeviceIDDesignMode = value; } get { return _DeviceIDDesignMode; } }
        public String TagNameDesignMode { set { _TagNameDesignMode = value; } get { return _TagNameDesignMode; } }
        public String TagClientAccessDesignMode { set { _TagClientAccessDesignMode = value; } get { return _TagClientAccessDesignMode; } }
        public String TagAddressDesignMode { set { _TagAddressDesignMode = value; } get { return _TagAddressDesignMode; } }
        public String TagTypeDesignMode { set { _TagTypeDesignMode = value; } get { return _TagTypeDesignMode; } }
        public ErrorCodes Error { set { _Error = value; } get { return _Error; } }

        public UserControl ctlChannelAddress
        {
            get
            {
                // Each read builds a new panel bound to this driver; the field keeps only the
                // latest one.
                _ctlChannelAddress = new ctlChannelAddress(this);
                return _ctlChannelAddress;
            }
        }
        public UserControl ctlDeviceDesign
        {
            get
            {
                _ctlDeviceDesign = new ctlDeviceDesign(this);
                return _ctlDeviceDesign;
            }
        }
        public UserControl ctlTagDesign
        {
            get
            {
                _ctlTagDesign = new ctlTagDesign(this);
                return _ctlTagDesign;
            }
        }

        /// <summary>
        /// ConnectAsync is not awaited, so the result reflects only exceptions thrown before it
        /// first yields, such as bad port or clean-session text; connection failures reported later
        /// still give true.
        /// </summary>
        public bool Connect()
        {
            Task connecting = ConnectAsync();

            for (var i = 0; i < _ChannelAddress.Length; i++)
            {
            }
            return !connecting.IsFaulted;
        }

        public async Task ConnectAsync()
        {
            try
            {
                // Round-trips through the ChannelAddress getter, so fewer than nine parts throws
                // here and faults the task.
                _ChannelAddress = ChannelAddress.Split('!');
                // A new client id is made on every connect; the panel's client id box is not used.
                string clientId = Guid.NewGuid().ToString();
                Console.WriteLine(clientId);
                string mqttURI = _ChannelAddress[0];
                string mqttUser = _ChannelAddress[2];
                string mqttPassword = _ChannelAddress[3];
                // Convert.ToBoolean accepts 'True' or 'False' in any case and throws
                // FormatException otherwise.
                bool clean = Convert.ToBoolean(_ChannelAddress[5]);
                // Throws OverflowException outside 0 to 65535, for example '70000', and
                // FormatException for non-numeric text.
                int mqttPort = Convert.ToUInt16(_ChannelAddress[1]);
                bool mqttSecure = false;
                var messageBuilder = new MqttClientOptionsBuilder()
                    .WithClientId(clientId)
                    .WithCredentials(mqttUser, mqttPassword)
                    .WithTcpServer(mqttURI, mqttPort)
                    .WithCleanSession(clean);

                var options = mqttSecure
                    ? messageBuilder
                        .WithTls()
                        .Build()
                    : messageBuilder
                        .Build();

                // The managed client waits 15 seconds between reconnection attempts.
                managedOptions = new ManagedMqttClientOptionsBuilder()
                                .WithAutoReconnectDelay(TimeSpan.FromSeconds(15))
                                .WithClientOptions(options)
                                .Build();

                if (client == null)
                {
                    client = new MqttFactory().CreateManagedMqttClient();
                }

                await client.StartAsync(managedOptions);

                // Resubscribes each cached topic with its stored QoS; the tasks are not awaited,
                // so their failures are not observed here.
                for (int i = 0; i < buf_message.Count; i++)
                {
                    client.SubscribeAsync(new TopicFilterBuilder()
                    .WithTopic(buf_message[i].Topic)
                    .WithQualityOfServiceLevel((MqttQualityOfServiceLevel)buf_message[i].QOS)
                    .Build());
                }

                // Stamps each incoming message with its arrival time and swaps it into every
                // buffer slot with the same topic, so Read measures age from the last delivery.
                client.UseApplicationMessageReceivedHandler(e =>
                {
                    string content = Encoding.UTF8.GetString(e.ApplicationMessage.Payload);

                    CustomMqttApplicationMessage message = new CustomMqttApplicationMessage();
                    message.Topic = e.ApplicationMessage.Topic;
                    message.Payload = e.ApplicationMessage.Payload;
                    message.Timestamp = DateTime.Now;
                    if (buf_message != null)
                    {
                        lock (buf_message)
                        for (int i = 0; i < buf_message.Count; i++)
                        {
                            if (buf_message[i].Topic == message.Topic)
                            {
                                if (content != null)
                                {
                                    message.Payload = e.ApplicationMessage.Payload;
                                    // The replacement has QOS 0 and a default retain flag, so a
                                    // later ConnectAsync resubscribes this topic at QoS 0.
                                    buf_message[i] = message;
                                }
                            }
                        }
                    }

                });

                client.UseConnectedHandler(e =>
                {
                    successConnect = true;
                    status_connect = false;
                });

                // Marks every instance disconnected, then blocks the handler thread for two
                // seconds.
                client.UseDisconnectedHandler(e =>
                {
                    status_connect = true;
                    Thread.Sleep(2000);
                });
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public void AddTopic_ToBuf()
        {
            var dem_filterile = DeviceIDDesignMode.Split('*');
        }
        public void split_value()
        {

        }
        /// <summary>
        /// StopAsync is not awaited, so true does not mean the client has stopped; false comes only
        /// from a synchronous exception, such as a null client.
        /// </summary>
        public bool Disconnect()
        {
            try
            {
                if (client.IsStarted)
                    client.StopAsync();
                Thread.Sleep(100);
                return true;
            }
            catch
            {
                return false;
            }
        }
        public void Dispose()
        {
            Disconnect();
        }
        #region Read//

        /// <summary>
        /// Returns a SendPack for the current tag with Value taken from the cached payload, or null
        /// when disconnected, stale, unconvertible or on any exception.
        /// </summary>
        public SendPack Read()
        {
            try
            {
                LicenseManagement.Instance.Start();
                // No data is returned after a disconnect event, even if a cached value is still
                // fresh.
                if (status_connect == true)
                {
                    return null;
                }
                SendPack ret = new SendPack();
                ret.ChannelAddress = ChannelAddress;
                ret.DeviceID = DeviceID;
                ret.TagAddress = _TagAddress;
                ret.TagType = _TagType;
                time_out = Convert.ToInt32(_ChannelAddress[7]);
                
                
                // The topic is the text before the first '.': 'plant/temp.1.False' gives
                // 'plant/temp', QoS 1 and retain false; a dotted topic is cut at its first dot.
                string tagname = ret.TagAddress.Split('.')[0];//tagname
                if (buf_message.Count == 0)
                {
                    buf_messNone = true;
                }
                // Subscribing needs a connected event, an empty buffer seen once, the duplicate
                // limit not yet reached, and a topic other than the last one subscribed.
                if (successConnect == true)
                {
                    if (buf_messNone == true)
                    {
                        if (bit_subcribe == true)
                        {
                            if (tagname_sup != tagname)
                            {
                                CustomMqttApplicationMessage _message = new CustomMqttApplicationMessage();
                                _message.Topic = tagname;
                                // A missing QoS or retain segment throws here and Read returns
                                // null.
                                _message.QOS = Convert.ToInt16(ret.TagAddress.Split('.')[1]);
                                _message.Retain = Convert.ToBoolean(ret.TagAddress.Split('.')[2]);
                                // Example: reads of A, B, A, B add A and B, then find A once
                                // (countExit 1) and B once (countExit 2), which clears
                                // bit_subcribe and successConnect; the fourth read still adds B,
                                // and no tag is subscribed afterwards.
                                for (int i = 0; i < buf_message.Count; i++)
                                {
                                    if (buf_message[i].Topic == tagname)
                                    {
                                        countExit++;
                                        if (countExit >= 2)
                                        {
                                            bit_subcribe = false;
                                            successConnect = false;
                                        }
                                    }
                                }
                                // Added even when a duplicate was found, so one topic can have
                                // several entries; a new entry has a null payload and its creation
                                // time.
                                lock (buf_message)
                                    buf_message.Add(_message);
                                client.SubscribeAsync(new TopicFilterBuilder()
                                .WithTopic(tagname)
                                .WithQualityOfServiceLevel((MqttQualityOfServiceLevel)_message.QOS)
                                .Build());
                                tagname_sup = tagname;
                            }
                        }
                    }
                }
                
                // A String returns on the first fresh match, but numeric types keep looping, so a
                // later duplicate can overwrite Value or, if stale, turn the result into null.
                for (int i = 0; i < buf_message.Count; i++)
                {
                    if (buf_message[i].Topic == tagname)
                    {
                        TimeSpan ts = DateTime.Now.Subtract(buf_message[i].Timestamp);
                        // Age counts from the last arrival, or from creation if none: with
                        // time_out 120000, an entry updated 121000 ms ago gives null even if the
                        // value is unchanged.
                        if (ts.TotalMilliseconds <= time_out)                    //kiem tra chenh lech thoi gian timeout
                        {
                            // A new entry with no payload yet is skipped, so Read can return the
                            // pack with no Value.
                            if (buf_message[i].Payload != null)
                            {
                                string value = Encoding.UTF8.GetString(buf_message[i].Payload);
                                string formatedValue = value.Trim();
                                if (ret.TagType == "String")
                                {
                                    ret.Value = formatedValue;
                                    return ret;
                                }
                                else
                                {
                                    // Parses with the current culture and throws on non-numeric
                                    // text, giving null; the branches below clamp or truncate the
                                    // original text.
                                    double temp = Convert.ToDouble(formatedValue);
                                    switch (ret.TagType)
                                    {
                                        case "Bool":
                                            // Exactly 0 or 1 passes as sent, so '1.0' stays '1.0';
                                            // any other number, such as '2.5' or '-1', becomes
                                            // '1'.
                                            if (temp == 0.0 || temp == 1.0)
                                            {
                                                ret.Value = formatedValue;
                                            }
                                            else
                                            {
                                                ret.Value = "1";
                                            }
                                            break;
                                        case "Word":
                                            // Clamps to the bounds, for example '70000' gives
                                            // '65535' and '-3' gives '0'; in range, text after the
                                            // first '.' is dropped, so '123.9' gives '123'.
                                            if (temp > 65535.0)
                                                ret.Value = "65535";
                                            else if (temp < 0)
                                                ret.Value = "0";
                                            else
                                            {
                                                if (formatedValue.Contains("."))
                                                    ret.Value = formatedValue.Split('.')[0];
                                                else
                                                    ret.Value = formatedValue;
                                            }
                                            break;
                                        case "Short":
                                            // Same for the signed 16-bit range: '40000' gives
                                            // '32767' and '-12.7' gives '-12'.
                                            if (temp > 32767.0)
                                                ret.Value = "32767";
                                            else if (temp < -32768)
                                                ret.Value = "-32768";
                                            else
                                            {
                                                if (formatedValue.Contains("."))
                                                    ret.Value = formatedValue.Split('.')[0];
                                                else
                                                    ret.Value = formatedValue;
                                            }
                                            break;
                                        case "DWord":
                                            if (temp > 4294967295.0)
                                                ret.Value = "4294967295";
                                            else if (temp < 0)
                                                ret.Value = "0";
                                            else
                                            {
                                                if (formatedValue.Contains("."))
                                                    ret.Value = formatedValue.Split('.')[0];
                                                else
                                                    ret.Value = formatedValue;
                                            }
                                            break;
                                        case "Long":
                                            // The limit rounds to the double 2^63, so the maximum
                                            // itself and anything above take this branch; '1e19'
                                            // gives '9223372036854775807'.
                                            if (temp >= 9223372036854775807.0)
                                                ret.Value = "9223372036854775807";
                                            else if (temp < -9223372036854775808.0)
                                                ret.Value = "-9223372036854775808";
                                            else
                                            {
                                                if (formatedValue.Contains("."))
                                                    ret.Value = formatedValue.Split('.')[0];
                                                else
                                                    ret.Value = formatedValue;
                                            }
                                            break;
                                        case "Float":
                                            float result_float;
                                            // Float and Double only check that the text parses and
                                            // return it unchanged; a failed parse gives null.
                                            if (float.TryParse(formatedValue, out result_float))
                                            {
                                                ret.Value = formatedValue;
                                            }
                                            else
                                                return null;
                                            break;
                                        case "Double":
                                            double result;
                                            if (double.TryParse(formatedValue, out result))
                                            {
                                                ret.Value = formatedValue;
                                            }
                                            else
                                                return null;
                                            break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }

                }
                // Reached with no match, with matches that have no payload, with an unlisted tag
                // type, or after a numeric conversion; only the last case sets Value.
                return ret;
            }
            catch (Exception ex)
            {
                // Any exception, from a malformed address to a failed parse, yields null.
                return null;
            }
        }

        /// <summary>
        /// Validates sb.Value against the tag type and publishes it with the address's QoS and
        /// retain flag; returns 'Good' or 'Wrong'.
        /// </summary>
        public string Write(SendPack sb)
        {
            try
            {
                String deviceID = sb.DeviceID;

                // Same 'topic.qos.retain' form as Read; a missing or invalid segment ends in
                // 'Wrong'.
                String tagname = sb.TagAddress.Split('.')[0];

                int qos = Convert.ToInt16(sb.TagAddress.Split('.')[1]);
                bool retainflag = Convert.ToBoolean(sb.TagAddress.Split('.')[2]);
                switch (sb.TagType)
                {
                    case "Bool":
                        // Only the exact strings '0' and '1' pass; 'true' or '1.0' give 'Wrong'.
                        if (sb.Value == "0" || sb.Value == "1")
                        { 
                            PublishAsync(tagname, format_write(sb.Value), retainflag, qos);
                            return "Good";
                        }
                        else
                            return "Wrong";
                    case "Word":
                        ushort v1;
                        // TryParse enforces range and integer form: '65535' publishes, while
                        // '65536' or '1.5' gives 'Wrong'.
                        if (UInt16.TryParse(sb.Value, out v1))
                        {
                            // Not awaited, so 'Good' means validated and handed to the client, not
                            // delivered; publish errors are not caught here.
                            PublishAsync(tagname, format_write(sb.Value), retainflag, qos);
                            return "Good";
                        }
                        else
                            return "Wrong";
                    case "Short":
                        Int16 v2;
                        if (Int16.TryParse(sb.Value, out v2))
                        {
                            PublishAsync(tagname, format_write(sb.Value), retainflag, qos);
                            return "Good";
                        }
                        else
                            return "Wrong";
                    case "DWord":
                        uint v3;
                        if (uint.TryParse(sb.Value, out v3))
                        {
                            PublishAsync(tagname, format_write(sb.Value), retainflag, qos);
                            return "Good";
                        }
                        else
                            return "Wrong";
                    case "Long":
                        long v4;
                        if (Int64.TryParse(sb.Value, out v4))
                        {
                            PublishAsync(tagname, format_write(sb.Value), retainflag, qos);
                            return "Good";
                        }
                        else
                            return "Wrong";
                    case "Float":
                        float v5;
                        if (float.TryParse(sb.Value, out v5))
                        {
                            PublishAsync(tagname, format_write(sb.Value), retainflag, qos);
                            return "Good";
                        }
                        else
                            return "Wrong";
                    case "Double":
                        Double v6;
                        if (Double.TryParse(sb.Value, out v6))
                        {
                            PublishAsync(tagname, format_write(sb.Value), retainflag, qos);
                            return "Good";
                        }
                        else
                            return "Wrong";
                    // Strings are published without validation.
                    case "String":
                        PublishAsync(tagname, format_write(sb.Value), retainflag, qos);
                        return "Good";
                    // An unlisted tag type publishes nothing yet reports 'Good'.
                    default:
                        return "Good";

                }

            }
            catch (Exception ex)
            {
                return "Wrong";
            }
        }
        //hàm send dữ liệu lên MQTT
        public async Task PublishAsync(string topic, string payload, bool retainFlag, int qos)
        {
            await client.PublishAsync(new MqttApplicationMessageBuilder()
                    .WithTopic(topic)
                    .WithPayload(payload)
                    .WithQualityOfServiceLevel((MqttQualityOfServiceLevel)qos)
                    .WithRetainFlag(retainFlag)
                    .Build());
        }

        /// <summary>
        /// Pass-through used on every value Write publishes; returns the text unchanged.
        /// </summary>
        public string format_write(string parameter)
        {
            return parameter;
        }

        public void GetValue()
        {
        }
    }
   
    #endregion//
}
