/*
 * Configures a concrete auth client on top of SWAuthClientOriginBase by supplying a fixed software
 * name and two-character software code, two fixed license file paths, and two capability flags
 * that are both switched on. The caller supplies only the software version code, and optionally a
 * client setting that the second constructor forwards to the base.
 */
namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
    public class SWAuthClientEasiNoteEdu : SWAuthClientOriginBase
    {
        private const string AuthSoftwareName = "EasiNoteEdu";
        /// <summary>
        /// Passed to the base as the software code, together with the caller's version code.
        /// </summary>
        private const string AuthSoftwareCode = "02";

        protected override string LicenseAPath
        {
            get
            {
                // Returns a fixed absolute path in the Windows system folder; LicenseBPath returns
                // a second file in the same folder.
                return @"C:\Windows\System32\WSEEWOENAEDU.enaf";
            }
        }

        protected override string LicenseBPath
        {
            get
            {
                return @"C:\Windows\System32\WSEEWOENBEDU.enaf";
            }
        }

        public override bool IsSupportHardwareBinding
        {
            get
            {
                return true;
            }
        }

        public override bool IsSupportAntiRegister
        {
            get
            {
                return true;
            }
        }

        public SWAuthClientEasiNoteEdu(string softwareVersionCode)
            : base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName)
        {
        }

        public SWAuthClientEasiNoteEdu(string softwareVersionCode, SWAuthClientSetting authClientSetting)
            : base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName, authClientSetting)
        {
        }
    }
}
