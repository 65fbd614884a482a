/*
 * Product client whose older license sits in fixed system-folder files. It inherits the
 * old-license conversion and expiry check from SWAuthClientOriginBase and turns hardware binding
 * on, so VerifyHardware runs the touch check and may register a touch callback.
 */
namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	/// <summary>
	/// 易简学教版3.0客户端授权管理套件
	/// </summary>
	public class SWAuthClientEasiNote : SWAuthClientOriginBase
	{
		#region AuthSoftwareInfo

		/// <summary>
		/// 系统授权名称
		/// </summary>
		private const string AuthSoftwareName = "EasiNote";

		/// <summary>
		/// 系统授权识别码
		/// </summary>
		private const string AuthSoftwareCode = "01";

		#endregion
		
		#region Paths

		/// <summary>
		/// 初始序列A的文本路径，兼容初始授权
		/// </summary>
        protected override string LicenseAPath { get { return @"C:\Windows\System32\WSEEWOENA.enaf"; } }

		/// <summary>
		/// 初始序列B的文本路径，兼容初始授权
		/// </summary>
        protected override string LicenseBPath { get { return @"C:\Windows\System32\WSEEWOENB.enaf"; } }


        #endregion

        #region Properties

        /// <summary>
        /// With this true, VerifyHardware calls into the device library and may throw
        /// DependentFileNoFound when it is missing.
        /// </summary>
        public override bool IsSupportHardwareBinding
        {
            get { return true; }
        }

		#endregion

		#region Constructors

		public SWAuthClientEasiNote(string softwareVersionCode)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName)
		{

		}

		public SWAuthClientEasiNote(string softwareVersionCode, SWAuthClientSetting authClientSetting)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName, authClientSetting)
		{

		}

		#endregion
	}
}
