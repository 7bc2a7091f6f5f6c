/*
 * These tests drive the S7MQTT driver the way its host would: a setup control is shown in a form,
 * its text boxes are filled and Apply is clicked. The driver talks to a local mosquitto broker,
 * and the mosquitto_pub and mosquitto_sub command-line tools publish retained messages to it or
 * record what the driver sends. Subscriptions are set up by putting topics into buf_message before
 * Apply. Payload then polls entry 0 of that buffer until a message has arrived.
 */
using ATDriver_Server;
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MQTT.Tests
{
    // The host's part: a setup control docked in a form, fields typed, Apply clicked.
    static class Host
    {
        public static Form Show(UserControl control)
        {
            var form = new Form();
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            return form;
        }

        /// <summary>
        /// Searches nested child controls too; a missing name throws IndexOutOfRangeException from
        /// the empty result array.
        /// </summary>
        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Apply(Form form)
        {
            Find<Button>(form, "btnApply").PerformClick();
            // A successful Apply closes and disposes the form, so a form that is still open means
            // the input was rejected.
            Assert.True(form.IsDisposed);
        }
    }

    // Against the mosquitto that test.sh starts on 127.0.0.1:$MQTT_TEST_PORT.
    public class DriverTests
    {
        /// <summary>
        /// Read once for the whole class; if the variable is unset it is null and concatenates as
        /// empty text.
        /// </summary>
        static readonly string Port = Environment.GetEnvironmentVariable("MQTT_TEST_PORT");

        static S7MQTT Connect(params string[] topics)
        {
            var driver = new S7MQTT();
            foreach (string topic in topics)
                driver.buf_message.Add(new CustomMqttApplicationMessage { Topic = topic });
            Form form = Host.Show(driver.ctlChannelAddress);
            Host.Find<TextBox>(form, "txtServerUrl").Text = "127.0.0.1";
            Host.Find<TextBox>(form, "txtPort").Text = Port;
            Host.Apply(form);
            return driver;
        }

        static Process Mosquitto(string tool, string args)
        {
            // UseShellExecute must be false for RedirectStandardOutput to work, and the write test
            // reads that output.
            return Process.Start(new ProcessStartInfo(tool, "-p " + Port + " " + args) { UseShellExecute = false, RedirectStandardOutput = true });
        }

        static string Payload(S7MQTT driver, int wait)
        {
            // Polls every 100 ms until the first buffered message has a payload or the time runs
            // out: a wait of 10000 gives at most 100 sleeps, and a wait of 0 checks only once.
            for (; wait > 0 && driver.buf_message[0].Payload == null; wait -= 100)
                Thread.Sleep(100);
            return driver.buf_message[0].Payload == null ? null : Encoding.UTF8.GetString(driver.buf_message[0].Payload);
        }

        [Fact]
        public void ApplyConnectsAndMessageLandsInBuffer()
        {
            var unparsed = new S7MQTT();
            Form form = Host.Show(unparsed.ctlChannelAddress);
            // A port that is not a number must keep the form open and leave the client unstarted.
            Host.Find<TextBox>(form, "txtPort").Text = "x";
            Host.Find<Button>(form, "btnApply").PerformClick();
            Assert.False(form.IsDisposed);
            Assert.False(unparsed.client.IsStarted);
            // Published retained and waited for, so the broker hands the message to the driver as
            // soon as it subscribes.
            Mosquitto("mosquitto_pub", "-t setup/x -m hello -r -q 1").WaitForExit();
            S7MQTT driver = Connect("setup/x");
            // With only server and port typed, the control fills the other '!'-separated fields
            // with its defaults and ends the string with a '!'.
            Assert.Equal("127.0.0.1!" + Port + "!YOUR_USERNAME!YOUR_PASSWORD!15!True!True!120000!", driver.ChannelAddress);
            Assert.Equal("hello", Payload(driver, 10000));
            Assert.Equal("setup/x", driver.buf_message[0].Topic);
        }

        [Fact]
        public void WritePublishesOnlyValuesItsTypeTakes()
        {
            S7MQTT driver = Connect();
            Func<string, string, string, string> write = (address, type, value) =>
                driver.Write(new SendPack { ChannelAddress = driver.ChannelAddress, DeviceID = "1", TagAddress = address, TagType = type, Value = value });
            // -C 2 exits after two messages and -W 10 after ten seconds, so ReadToEnd returns.
            // --retain-as-published (MQTT v5 only) keeps the publisher's retain flag in %r.
            Process sub = Mosquitto("mosquitto_sub", "-V mqttv5 --retain-as-published -t write/# -F \"%t %r %p\" -C 2 -W 10");
            Assert.Equal("Good", write("write/word.1.True", "Word", "42"));
            // Values the tag type rejects report "Wrong" and publish nothing, so exactly two lines
            // arrive. The topic is the part of the address before ".qos.retain".
            Assert.Equal("Wrong", write("write/word.1.True", "Word", "-1"));
            Assert.Equal("Good", write("write/bool.2.True", "Bool", "1"));
            Assert.Equal("Wrong", write("write/bool.2.True", "Bool", "2"));
            string[] got = sub.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // Sorted because arrival order is not fixed.
            Assert.Equal(new[] { "write/bool 1 1", "write/word 1 42" }, got.OrderBy(l => l));
        }

        [Fact]
        public void DisconnectedClientStaysGone()
        {
            Mosquitto("mosquitto_pub", "-t gone/x -m before -r").WaitForExit();
            S7MQTT driver = Connect("gone/x");
            Assert.Equal("before", Payload(driver, 10000));
            Assert.True(driver.Disconnect());
            Mosquitto("mosquitto_pub", "-t gone/x -m after -r").WaitForExit();
            // Gives a reconnect time to happen; the client must stay stopped and the buffer must
            // keep the old payload.
            Thread.Sleep(3000);
            Assert.False(driver.client.IsStarted);
            Assert.Equal("before", Payload(driver, 0));
        }

        [Fact]
        public void ReadIsBadWithoutLicence()
        {
            var driver = new S7MQTT { ChannelAddress = "127.0.0.1!" + Port + "!u!p!15!True!True!1000!", TagAddress = "read/x.0.False", TagType = "Word" };
            // Without a licence Read gives null; Start then fails with a message containing
            // NOTFOUND.
            Assert.Null(driver.Read());
            Exception e = Assert.Throws<InvalidOperationException>(() => LicenseManagement.Instance.Start());
            Assert.Contains("NOTFOUND", e.Message);
        }
    }

    public class SetupControlTests
    {
        [Fact]
        public void DeviceDesignLoadsAndAppliesNameAndId()
        {
            var driver = new S7MQTT { DeviceNameDesignMode = "Device1", DeviceIDDesignMode = "1" };
            Form form = Host.Show(driver.ctlDeviceDesign);
            Assert.Equal("Device1", Host.Find<TextBox>(form, "txtDeviceName").Text);
            Host.Find<TextBox>(form, "txtDeviceName").Text = "Boiler";
            // The padded ID must come back trimmed.
            Host.Find<TextBox>(form, "txtDeviceID").Text = " 7 ";
            Host.Apply(form);
            Assert.Equal("Boiler", driver.DeviceNameDesignMode);
            Assert.Equal("7", driver.DeviceIDDesignMode);
        }

        [Fact]
        public void TagDesignLoadsAddressAndComposesIt()
        {
            var driver = new S7MQTT { TagNameDesignMode = "Temp", TagAddressDesignMode = "plant/temp.1.True", TagTypeDesignMode = "Float" };
            Form form = Host.Show(driver.ctlTagDesign);
            // The tag address "topic.qos.retain" is split into its three fields on load and joined
            // again with dots on Apply.
            Assert.Equal("plant/temp", Host.Find<TextBox>(form, "txtTopic").Text);
            Assert.Equal("1", Host.Find<ComboBox>(form, "cbxQos").Text);
            Assert.True(Host.Find<CheckBox>(form, "cbxRetain").Checked);
            Assert.Equal("Float", Host.Find<ComboBox>(form, "cbxType").Text);
            Host.Find<TextBox>(form, "txtTagName").Text = "Level";
            Host.Find<TextBox>(form, "txtTopic").Text = "plant/level";
            Host.Find<ComboBox>(form, "cbxQos").SelectedItem = "2";
            Host.Find<CheckBox>(form, "cbxRetain").Checked = false;
            Host.Find<ComboBox>(form, "cbxType").SelectedItem = "Word";
            Host.Apply(form);
            Assert.Equal("Level", driver.TagNameDesignMode);
            Assert.Equal("plant/level.2.False", driver.TagAddressDesignMode);
            Assert.Equal("Word", driver.TagTypeDesignMode);
        }
    }
}
