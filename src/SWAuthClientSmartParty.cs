/*
 * Configures the shared base authorization client as product code "27", reporting both hardware
 * binding and anti-register support as unsupported.
 */
namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
    public class SWAuthClientSmartParty : SWAuthClientBase
    {
        private const string AuthSoftwareName = "SWAuthClientSmartParty";
        private const string AuthSoftwareCode = "27";

        public override bool IsSupportHardwareBinding
        {
            get { return false; }
        }

        public override bool IsSupportAntiRegister
        {
            get { return false; }
        }

        /// <summary>
        /// Delegates with a fresh default setting, so no caller-owned object is changed.
        /// </summary>
        public SWAuthClientSmartParty(string softwareVersionCode) : this(softwareVersionCode, new SWAuthClientSetting())
        {
        }

        public SWAuthClientSmartParty(string softwareVersionCode, SWAuthClientSetting authClientSetting)
            : base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName, authClientSetting)
        {
            // This runs after the base constructor and replaces any folder already on the setting
            // with the common documents folder.
            authClientSetting.AuthFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDocuments);
        }
    }
}
