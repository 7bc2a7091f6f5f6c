/*
 * Edits the driver's design-mode tag name, address and type. Load fills the controls from the
 * driver, and Apply, by button or Enter, writes them back and closes the parent; Escape closes it
 * without writing. The address packs topic, QoS and retain flag into one dot-separated string,
 * which Load splits again.
 */
using System;
using System.Windows.Forms;

namespace MQTT
{
    public partial class ctlTagDesign : UserControl
    {
        private S7MQTT myDriver;

        public ctlTagDesign(S7MQTT driver)
        {
            InitializeComponent();
            myDriver = driver;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            myDriver.TagNameDesignMode = txtTagName.Text.Trim();
            // For example, topic plant/t1 with QoS 1 and retain checked gives "plant/t1.1.True".
            myDriver.TagAddressDesignMode = txtTopic.Text.Trim() + "." + cbxQos.Text + "." + cbxRetain.Checked.ToString();
            myDriver.TagTypeDesignMode = cbxType.Text;
            this.Parent.Dispose();
        }

        private void ctlTagDesign_Load(object sender, EventArgs e)
        {
            this.KeyPress += new KeyPressEventHandler(iCheckKey);
            btnApply.KeyPress += new KeyPressEventHandler(iCheckKey);
            this.txtTagName.Text = myDriver.TagNameDesignMode;
            // Index 0 gives QoS 0 and type Bool when the driver has no stored address or type.
            this.cbxQos.SelectedIndex = 0;
            this.cbxType.SelectedIndex = 0;
            if (!String.IsNullOrEmpty(myDriver.TagAddressDesignMode))
            {
                // This assumes the stored address has the three parts that Apply writes.
                // Convert.ToBoolean reads back the True or False it wrote.
                String[] address = myDriver.TagAddressDesignMode.Split('.');
                this.txtTopic.Text = address[0];
                this.cbxQos.SelectedItem = address[1];
                this.cbxRetain.Checked = Convert.ToBoolean(address[2]);
            }
            if (myDriver.TagTypeDesignMode != null)
                this.cbxType.SelectedItem = myDriver.TagTypeDesignMode;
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
