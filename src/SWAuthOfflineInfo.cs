/*
 * Holds the fields decoded from an offline serial code. It rebuilds a serial code from them, and
 * ToLicense joins type, serial and parameter with '|', the format that GenerateLicense splits.
 */
namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
    internal class SWAuthOfflineInfo
    {
        private const string OfflineHeader = "2";

        public string MachineCode { get; set; }
        public string AuthTypeCode { get; set; }
        public string AuthParam { get; set; }

        public string SoftwareCode { get; set; }
        public string SoftwareVersionCode { get; set; }

        public string SerialCode
        {
            get
            {
                // Header "2", then the software, version, type and parameter codes, right-padded
                // with '0' to at least 20 characters.
                return string.Format("{0}{1}{2}{3}{4}", OfflineHeader, SoftwareCode, SoftwareVersionCode, AuthTypeCode, AuthParam).PadRight(20, '0');
            }
        }

        public string ToLicense()
        {
            return string.Format("{0}|{1}|{2}", AuthTypeCode, SerialCode, AuthParam);
        }
    }
}
