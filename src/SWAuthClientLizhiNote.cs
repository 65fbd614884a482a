/*
 * Configures the shared base authorization client as product code "44", without hardware binding
 * but with anti-register support.
 */
namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
    public class SWAuthClientLizhiNote : SWAuthClientBase
    {
        private const string AuthSoftwareName = "LizhiNote";
        private const string AuthSoftwareCode = "44";

        public override bool IsSupportHardwareBinding
        {
            get { return false; }
        }

        public override bool IsSupportAntiRegister
        {
            get { return true; }
        }

        /// <summary>
        /// Delegates to the full constructor with a fresh default setting.
        /// </summary>
        public SWAuthClientLizhiNote(string softwareVersionCode) : this(softwareVersionCode, new SWAuthClientSetting())
        {
        }

        public SWAuthClientLizhiNote(string softwareVersionCode, SWAuthClientSetting authClientSetting)
            : base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName, authClientSetting)
        {
            // This runs after the base constructor returns and overwrites any folder the caller
            // set on the passed setting with the machine-wide public documents folder.
            authClientSetting.AuthFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDocuments);
        }
    }
}
