/*
 * Edits a driver's design-mode device name and ID. Load copies the driver's values into the text
 * boxes. Apply, by button or Enter, trims them, writes them back and disposes the parent, which
 * closes the hosting form. Escape disposes the parent without writing.
 */
using System;
using System.Windows.Forms;

namespace MQTT
{
    public partial class ctlDeviceDesign : UserControl
    {
        private S7MQTT myDriver;

        public ctlDeviceDesign(S7MQTT driver)
        {
            InitializeComponent();
            myDriver = driver;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            myDriver.DeviceNameDesignMode = txtDeviceName.Text.Trim();
            myDriver.DeviceIDDesignMode = txtDeviceID.Text.Trim();
            // Parent must not be null, so the control has to sit inside a form or other container.
            this.Parent.Dispose();
        }

        private void ctlDeviceDesign_Load(object sender, EventArgs e)
        {
            this.KeyPress += new KeyPressEventHandler(iCheckKey);
            btnApply.KeyPress += new KeyPressEventHandler(iCheckKey);
            this.txtDeviceName.Text = myDriver.DeviceNameDesignMode;
            this.txtDeviceID.Text = myDriver.DeviceIDDesignMode;
        }

        private void iCheckKey(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
                btnApply_Click(sender, e);
            else if (e.KeyChar == (char)Keys.Escape)
                this.Parent.Dispose();
        }
    }
}
