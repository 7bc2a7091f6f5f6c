// Stands in for the SCADA host that loads the driver (the host program is not rebuilt here): it creates the driver,
// shows its three setup controls, then takes commands from standard input: tag, read, write NAME VALUE, quit.
using ATDriver_Server;
using MQTT;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Example
{
    static class Program
    {
        /// <summary>
        /// Shows a control modally in a form of the control's size. The device and tag controls end
        /// the dialog by disposing their parent, which is this form.
        /// </summary>
        static void ShowDialog(UserControl control)
        {
            using (var form = new Form { ClientSize = control.Size })
            {
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                form.ShowDialog();
            }
        }

        [STAThread]
        static void Main()
        {
            IATDriver driver = new S7MQTT();
            ShowDialog(driver.ctlChannelAddress);
            // These are defaults for the device dialog. Afterwards the design-mode values, edited
            // or not, become the run-time device name and ID.
            driver.DeviceNameDesignMode = "Device1";
            driver.DeviceIDDesignMode = "1";
            ShowDialog(driver.ctlDeviceDesign);
            driver.DeviceName = driver.DeviceNameDesignMode;
            driver.DeviceID = driver.DeviceIDDesignMode;
            var tags = new List<string[]>();
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                // The line splits into at most three words, so a written value may hold spaces:
                // "write T1 a b" gives write, T1 and "a b". An empty line gives one empty word and
                // matches no command.
                string[] words = line.Trim().Split(new[] { ' ' }, 3);
                if (words[0] == "tag")
                {
                    ShowDialog(driver.ctlTagDesign);
                    // Stores the dialog's design-mode result. After Escape, the previous values
                    // are stored again.
                    tags.Add(new[] { driver.TagNameDesignMode, driver.TagAddressDesignMode, driver.TagTypeDesignMode });
                }
                else if (words[0] == "read")
                {
                    // Each tag becomes the driver's current tag before Read, and a null result
                    // prints Bad.
                    foreach (string[] tag in tags)
                    {
                        driver.TagName = tag[0];
                        driver.TagAddress = tag[1];
                        driver.TagType = tag[2];
                        SendPack pack = driver.Read();
                        Console.WriteLine(tag[0] + " = " + (pack == null ? "Bad" : pack.Value));
                    }
                }
                else if (words[0] == "write" && words.Length == 3)
                {
                    // When names repeat, the first tag with the name is used.
                    string[] tag = tags.Find(t => t[0] == words[1]);
                    Console.WriteLine(tag == null ? "no tag " + words[1] : driver.Write(new SendPack { ChannelAddress = driver.ChannelAddress, DeviceID = driver.DeviceID, TagAddress = tag[1], TagType = tag[2], Value = words[2] }));
                }
            }
            driver.Disconnect();
        }
    }
}
