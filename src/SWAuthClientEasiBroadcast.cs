/*
 * Binds one product's fixed authorization name and code to the client base and turns hardware
 * binding off, so base VerifyHardware returns false before any device call.
 */
namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	/// <summary>
	/// 易签播客户端授权管理套件
	/// </summary>
	public class SWAuthClientEasiBroadcast : SWAuthClientBase
	{
		#region AuthSoftwareInfo

		/// <summary>
		/// 系统授权名称
		/// </summary>
		private const string AuthSoftwareName = "EasiBroadcast";

		/// <summary>
		/// 系统授权识别码
		/// </summary>
		private const string AuthSoftwareCode = "17";

		#endregion

		#region Properties

        public override bool IsSupportHardwareBinding
        {
            get { return false; }
        }

		#endregion

		#region Constructors

		public SWAuthClientEasiBroadcast(string softwareVersionCode)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName)
		{

		}

		public SWAuthClientEasiBroadcast(string softwareVersionCode, SWAuthClientSetting authClientSetting)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName, authClientSetting)
		{

		}
        /// <summary>
        /// Overrides the obsolete base check to report no binding without touching any device
        /// library.
        /// </summary>
        public override bool VerifyHardwareBinding()
        {
            return false;
        }
		#endregion
	}
}
