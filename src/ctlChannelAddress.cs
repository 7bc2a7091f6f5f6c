/*
 * Provides the settings panel that gathers broker connection fields, joins them into the driver's
 * channel address and connects. The constructor and the Load handler both fill the boxes with
 * defaults, and Load resets all but the credential boxes. Apply, or Enter on the panel or its
 * button, stores the address, calls Connect and disposes the hosting parent when the connect is
 * not faulted; Escape disposes the parent without applying.
 */
using ATDriver_Server;
using System;
using System.Windows.Forms;

namespace MQTT
{
    public partial class ctlChannelAddress : UserControl
    {
        /// <summary>
        /// Null when the parameterless constructor is used; Apply then fails silently in its outer
        /// catch.
        /// </summary>
        private S7MQTT myDriver;

        public ctlChannelAddress()
        {
            InitializeComponent();
        }
        public ctlChannelAddress(S7MQTT driver)
        {
            try
            {
                InitializeComponent();
                myDriver = driver;


                this.txtClientId.Text = "YOUR_CLIENT_ID";
                this.txtServerUrl.Text = "broker.mqttdashboard.com";
                this.txtPort.Text = "1883";
                this.txtKeepalive.Text = "15";
                this.txtResposeTimout.Text = "120000";
                this.txtUsername.Text = "YOUR_USERNAME";
                this.txtPassword.Text = "YOUR_PASSWORD";
            }
            catch (Exception ex)
            {
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds nine '!'-separated parts, the last empty because of the trailing '!',
                // which the driver's ChannelAddress getter needs: for example
                // 'host!1883!user!pass!15!True!True!120000!'. The client id box is not included.
                myDriver.ChannelAddress = txtServerUrl.Text.Trim() +"!"+
                                          txtPort.Text.Trim() +"!"+
                                          txtUsername.Text.Trim() +"!"+
                                          txtPassword.Text.Trim() +"!"+
                                          txtKeepalive.Text.Trim() +"!"+
                                          cbxCleansession.Checked.ToString() +"!"+
                                          "True!"+
                                          txtResposeTimout.Text.Trim() +"!";
                try
                {
                    bool m_retVal = myDriver.Connect();
                    // A false result returns silently and leaves the panel open for another try.
                    if (!m_retVal)
                    {
                        return;
                    }
                    myDriver.Error = ErrorCodes.NoError;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
                // Reached only after a non-faulted connect, so the panel closes only on that path.
                this.Parent.Dispose();
            }
            catch (Exception ex)
            {
            }
        }

        private void ctlChannelAddress_Load(object sender, EventArgs e)
        {
            this.KeyPress += new KeyPressEventHandler(iCheckKey);
            btnApply.KeyPress += new KeyPressEventHandler(iCheckKey);
            this.txtClientId.Text = "YOUR_CLIENT_ID";
            this.txtServerUrl.Text = "broker.mqttdashboard.com";
            this.txtPort.Text = "1883";
            this.txtKeepalive.Text = "15";
            this.txtResposeTimout.Text = "120000";
        }
        private void iCheckKey(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    btnApply_Click(new object(), new EventArgs());
                }
                else if (e.KeyChar == (char)Keys.Escape)
                {
                    this.Parent.Dispose();
                }
            }
            catch
            {
            }
        }
    }
}
