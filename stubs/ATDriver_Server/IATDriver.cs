// Stand-in for the SCADA host's interface assembly ATDriver_Server: the host program is not rebuilt here.
// It holds only the members that the driver implements and the host calls.
using System.Windows.Forms;

namespace ATDriver_Server
{
    public enum ATDriverTypes
    {
        ETHERNET_SLAVE
    }

    public enum ErrorCodes
    {
        NoError
    }

    public class SendPack
    {
        public string ChannelAddress { get; set; }
        public string DeviceID { get; set; }
        public string TagAddress { get; set; }
        public string TagType { get; set; }
        public string Value { get; set; }
    }

    public interface IATDriver
    {
        ATDriverTypes ATDriverType { get; }
        string ChannelName { get; set; }
        string ChannelAddress { get; set; }
        string DeviceName { get; set; }
        string DeviceID { get; set; }
        string TagName { get; set; }
        string TagAddress { get; set; }
        string TagType { get; set; }
        string TagClientAccess { get; set; }
        string TagDescription { get; set; }
        string DeviceNameDesignMode { get; set; }
        string DeviceIDDesignMode { get; set; }
        string TagNameDesignMode { get; set; }
        string TagClientAccessDesignMode { get; set; }
        string TagAddressDesignMode { get; set; }
        string TagTypeDesignMode { get; set; }
        ErrorCodes Error { get; set; }
        UserControl ctlChannelAddress { get; }
        UserControl ctlDeviceDesign { get; }
        UserControl ctlTagDesign { get; }
        bool Connect();
        bool Disconnect();
        SendPack Read();
        string Write(SendPack sb);
    }
}
