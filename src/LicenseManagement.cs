/*
 * Decides once per process, through the shared Instance, whether an MQTT.lic file beside the
 * assembly holds the SHA-256 of the machine name, and caches that result. Every later Start call
 * throws while the result is not OK, so a licence file added after the first check is not seen
 * until restart. Start also sets S7MQTT.ComputerId to the machine name.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MQTT
{
    public class LicenseManagement
    {
        public static readonly LicenseManagement Instance = new LicenseManagement();
        private LicenseCode? code;

        public void Start()
        {
            if (code == null)
            {
                S7MQTT.ComputerId = Environment.MachineName;
                string file = Path.Combine(Path.GetDirectoryName(typeof(LicenseManagement).Assembly.Location), "MQTT.lic");
                if (!File.Exists(file))
                    code = LicenseCode.NOTFOUND;
                else
                    using (SHA256 sha = SHA256.Create())
                    {
                        // The hash becomes 64 uppercase hex characters once the dashes are
                        // removed, and the trimmed file text must match it case for case.
                        string key = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(S7MQTT.ComputerId))).Replace("-", "");
                        code = File.ReadAllText(file).Trim() == key ? LicenseCode.OK : LicenseCode.FAIL;
                    }
            }
            if (code != LicenseCode.OK)
                throw new InvalidOperationException("License " + code);
        }
    }
}
