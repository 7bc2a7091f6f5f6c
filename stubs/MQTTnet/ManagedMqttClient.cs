// Small replacement of the MQTTnet 3 managed client that the driver calls (MQTTnet 3 is not served here):
// a real MQTT 3.1.1 client over TCP. It connects in the background and retries after the reconnect delay,
// sends its subscriptions on each connect and queues what is published while it is not connected.
// Its disconnected handler runs when a connection ends or fails, and when the client is stopped.
using MQTTnet.Client;
using MQTTnet.Client.Options;
using MQTTnet.Extensions.ManagedClient;
using MQTTnet.Protocol;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace MQTTnet
{
    public class MqttFactory
    {
        public IManagedMqttClient CreateManagedMqttClient()
        {
            return new ManagedMqttClient();
        }
    }
}

namespace MQTTnet.Extensions.ManagedClient
{
    public class ManagedMqttClientOptions
    {
        public TimeSpan AutoReconnectDelay = TimeSpan.FromSeconds(5);
        public MqttClientOptions ClientOptions;
    }

    public class ManagedMqttClientOptionsBuilder
    {
        private readonly ManagedMqttClientOptions options = new ManagedMqttClientOptions();

        public ManagedMqttClientOptionsBuilder WithAutoReconnectDelay(TimeSpan delay) { options.AutoReconnectDelay = delay; return this; }
        public ManagedMqttClientOptionsBuilder WithClientOptions(MqttClientOptions clientOptions) { options.ClientOptions = clientOptions; return this; }
        public ManagedMqttClientOptions Build() { return options; }
    }

    public interface IManagedMqttClient
    {
        bool IsStarted { get; }
        Task StartAsync(ManagedMqttClientOptions options);
        Task StopAsync();
        Task SubscribeAsync(MqttTopicFilter topicFilter);
        Task PublishAsync(MqttApplicationMessage message);
        IManagedMqttClient UseApplicationMessageReceivedHandler(Action<MqttApplicationMessageReceivedEventArgs> handler);
        IManagedMqttClient UseConnectedHandler(Action<EventArgs> handler);
        IManagedMqttClient UseDisconnectedHandler(Action<EventArgs> handler);
    }

    public class ManagedMqttClient : IManagedMqttClient
    {
        private const byte KeepAliveSeconds = 15;
        private readonly object sync = new object();
        private readonly List<MqttTopicFilter> subscriptions = new List<MqttTopicFilter>();
        private readonly Queue<MqttApplicationMessage> pending = new Queue<MqttApplicationMessage>();
        private ManagedMqttClientOptions options;
        private CancellationTokenSource running;
        private Stream stream; // the connection, set from CONNACK until it is lost
        private int lastPacketId;
        private Action<MqttApplicationMessageReceivedEventArgs> receivedHandler;
        private Action<EventArgs> connectedHandler, disconnectedHandler;

        public bool IsStarted { get { return running != null; } }

        public Task StartAsync(ManagedMqttClientOptions options)
        {
            if (options == null)
                throw new ArgumentNullException("options");
            lock (sync)
            {
                // A second StartAsync while running is ignored here, whereas MQTTnet throws
                // InvalidOperationException when the managed client is already started.
                if (running == null)
                {
                    this.options = options;
                    running = new CancellationTokenSource();
                    CancellationToken token = running.Token;
                    Task.Run(() => Run(token));
                }
            }
            return Task.CompletedTask;
        }

        public Task StopAsync()
        {
            lock (sync)
            {
                if (running != null)
                {
                    if (stream != null)
                        Send(stream, 0xE0); // DISCONNECT
                    stream = null;
                    running.Cancel();
                    running = null;
                }
            }
            return Task.CompletedTask;
        }

        public Task SubscribeAsync(MqttTopicFilter topicFilter)
        {
            lock (sync)
            {
                // A topic subscribed twice is kept twice here and sent twice on each connect,
                // unlike MQTTnet, which keeps one entry per topic.
                subscriptions.Add(topicFilter);
                if (stream != null)
                    Subscribe(topicFilter);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// While connected, the message is written at once and is lost if that write fails.
        /// MQTTnet's managed client instead always queues the message and sends it from a
        /// background loop.
        /// </summary>
        public Task PublishAsync(MqttApplicationMessage message)
        {
            lock (sync)
            {
                if (stream != null)
                    Publish(message);
                else
                    pending.Enqueue(message);
            }
            return Task.CompletedTask;
        }

        public IManagedMqttClient UseApplicationMessageReceivedHandler(Action<MqttApplicationMessageReceivedEventArgs> handler) { receivedHandler = handler; return this; }
        public IManagedMqttClient UseConnectedHandler(Action<EventArgs> handler) { connectedHandler = handler; return this; }
        public IManagedMqttClient UseDisconnectedHandler(Action<EventArgs> handler) { disconnectedHandler = handler; return this; }

        private async Task Run(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                var tcp = new TcpClient();
                using (token.Register(tcp.Close))
                {
                    try
                    {
                        await Session(tcp, token);
                    }
                    catch (Exception)
                    {
                    }
                    tcp.Close();
                }
                lock (sync)
                {
                    if (!token.IsCancellationRequested)
                        stream = null;
                }
                if (disconnectedHandler != null)
                    disconnectedHandler(EventArgs.Empty);
                if (token.IsCancellationRequested)
                    return;
                await Task.Delay(options.AutoReconnectDelay, token).ContinueWith(t => { });
            }
        }

        private async Task Session(TcpClient tcp, CancellationToken token)
        {
            MqttClientOptions o = options.ClientOptions;
            await tcp.ConnectAsync(o.Server, o.Port);
            Stream s = tcp.GetStream();
            if (o.UseTls)
            {
                var ssl = new SslStream(s);
                await ssl.AuthenticateAsClientAsync(o.Server);
                s = ssl;
            }
            byte flags = (byte)((o.CleanSession ? 2 : 0) | (o.UserName != null ? 128 : 0) | (o.Password != null ? 64 : 0));
            lock (sync)
                Send(s, 0x10, Text("MQTT"), new byte[] { 4, flags, 0, KeepAliveSeconds }, Text(o.ClientId),
                    o.UserName != null ? Text(o.UserName) : new byte[0], o.Password != null ? Text(o.Password) : new byte[0]);
            Tuple<int, byte[]> connack = await ReadPacket(s);
            if (connack.Item1 != 0x20 || connack.Item2[1] != 0)
                throw new IOException("connection refused");
            lock (sync)
            {
                token.ThrowIfCancellationRequested();
                stream = s;
                foreach (MqttTopicFilter filter in subscriptions)
                    Subscribe(filter);
                while (pending.Count > 0)
                    Publish(pending.Dequeue());
            }
            if (connectedHandler != null)
                connectedHandler(EventArgs.Empty);
            // PINGREQ goes out every 15 seconds whatever the traffic, and a missing PINGRESP never
            // ends the connection here. MQTTnet's client, by contrast, disconnects when a ping
            // gets no answer.
            using (new Timer(_ => { lock (sync) Send(s, 0xC0); }, null, KeepAliveSeconds * 1000, KeepAliveSeconds * 1000))
            {
                while (true)
                    Handle(s, await ReadPacket(s));
            }
        }

        private void Handle(Stream s, Tuple<int, byte[]> packet)
        {
            byte[] body = packet.Item2;
            switch (packet.Item1 >> 4)
            {
                case 3: // PUBLISH, answered as its QoS needs
                    int qos = (packet.Item1 >> 1) & 3;
                    int topicLength = body[0] << 8 | body[1];
                    int payloadStart = 2 + topicLength + (qos > 0 ? 2 : 0);
                    var message = new MqttApplicationMessage
                    {
                        Topic = Encoding.UTF8.GetString(body, 2, topicLength),
                        Payload = body.Skip(payloadStart).ToArray(),
                        QualityOfServiceLevel = (MqttQualityOfServiceLevel)qos,
                        Retain = (packet.Item1 & 1) != 0
                    };
                    if (receivedHandler != null)
                        receivedHandler(new MqttApplicationMessageReceivedEventArgs { ApplicationMessage = message });
                    if (qos > 0)
                        lock (sync)
                            Send(s, qos == 1 ? 0x40 : 0x50, body.Skip(2 + topicLength).Take(2).ToArray());
                    break;
                case 5: // PUBREC of our QoS 2 PUBLISH
                    lock (sync)
                        Send(s, 0x62, body);
                    break;
                case 6: // PUBREL of an incoming QoS 2 PUBLISH
                    lock (sync)
                        Send(s, 0x70, body);
                    break;
            }
        }

        private void Subscribe(MqttTopicFilter filter)
        {
            Send(stream, 0x82, PacketId(), Text(filter.Topic), new[] { (byte)filter.QualityOfServiceLevel });
        }

        private void Publish(MqttApplicationMessage message)
        {
            int qos = (int)message.QualityOfServiceLevel;
            // QoS 1 and 2 messages get a packet ID, but no PUBACK or PUBCOMP is awaited or resent,
            // whereas MQTTnet's client waits for them.
            Send(stream, 0x30 | qos << 1 | (message.Retain ? 1 : 0), Text(message.Topic), qos > 0 ? PacketId() : new byte[0], message.Payload ?? new byte[0]);
        }

        private byte[] PacketId()
        {
            lastPacketId = lastPacketId % 65535 + 1;
            return new[] { (byte)(lastPacketId >> 8), (byte)lastPacketId };
        }

        private static byte[] Text(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text ?? "");
            return new[] { (byte)(bytes.Length >> 8), (byte)bytes.Length }.Concat(bytes).ToArray();
        }

        // Writes one packet; a failed write closes the stream, which ends the session and so reconnects.
        private static void Send(Stream s, int header, params byte[][] parts)
        {
            byte[] body = parts.SelectMany(p => p).ToArray();
            var packet = new List<byte> { (byte)header };
            int length = body.Length;
            do
            {
                packet.Add((byte)(length % 128 | (length > 127 ? 128 : 0)));
                length /= 128;
            } while (length > 0);
            packet.AddRange(body);
            try
            {
                s.Write(packet.ToArray(), 0, packet.Count);
            }
            catch (Exception)
            {
                s.Close();
            }
        }

        private static async Task<Tuple<int, byte[]>> ReadPacket(Stream s)
        {
            int header = (await ReadBytes(s, 1))[0];
            int length = 0;
            for (int shift = 0, digit = 128; digit > 127; shift += 7)
            {
                digit = (await ReadBytes(s, 1))[0];
                length |= (digit & 127) << shift;
            }
            return Tuple.Create(header, await ReadBytes(s, length));
        }

        private static async Task<byte[]> ReadBytes(Stream s, int count)
        {
            var buffer = new byte[count];
            for (int read = 0, got; read < count; read += got)
                if ((got = await s.ReadAsync(buffer, read, count - read)) == 0)
                    throw new EndOfStreamException();
            return buffer;
        }
    }
}
