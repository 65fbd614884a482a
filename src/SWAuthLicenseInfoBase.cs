/*
 * Holds the fields shared by every license record; each licenser's info type derives from it and
 * may add its own counters or machine code.
 */
using System;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
    abstract class SWAuthLicenseInfoBase
    {
        public string VersionCode { get; set; }
        public string SerialCode { get; set; }
        public string SoftwareCode { get; set; }
        public string SoftwareVersionCode { get; set; }
        public string AuthLicenserCode { get; set; }
        public DateTime AuthTime { get; set; }
    }
}
