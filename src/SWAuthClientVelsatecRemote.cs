/*
 * Binds one product's fixed authorization name and code to the client base with hardware binding
 * off. Registration, release and offline checks all run through the base unchanged.
 */
namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	/// <summary>
	/// 无线投屏客户端授权管理套件
	/// </summary>
	public class SWAuthClientVelsatecRemote : SWAuthClientBase
	{
		#region AuthSoftwareInfo

		/// <summary>
		/// 系统授权名称
		/// </summary>
		private const string AuthSoftwareName = "VelsatecRemote";

		/// <summary>
		/// 系统授权识别码
		/// </summary>
		private const string AuthSoftwareCode = "16";

		#endregion

		#region Properties

        public override bool IsSupportHardwareBinding
        {
            get { return false; }
        }

		#endregion

		#region Constructors

		public SWAuthClientVelsatecRemote(string softwareVersionCode)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName)
		{

		}

		public SWAuthClientVelsatecRemote(string softwareVersionCode, SWAuthClientSetting authClientSetting)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName, authClientSetting)
		{

		}
        /// <summary>
        /// Overrides the obsolete base check to report no binding without loading any device
        /// library.
        /// </summary>
        public override bool VerifyHardwareBinding()
        {
            return false;
        }
		#endregion
	}
}
