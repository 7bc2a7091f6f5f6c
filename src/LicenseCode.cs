/*
 * Declares three outcome values: OK, NOTFOUND and FAIL.
 */
namespace MQTT
{
    public enum LicenseCode
    {
        OK,
        NOTFOUND,
        FAIL
    }
}
