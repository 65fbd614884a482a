/*
 * Product client with hardware binding on and anti-register off. VerifyHardware runs the base
 * touch check and registers the delayed callback when no device is found yet.
 */
namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	/// <summary>
	/// 虚拟键盘客户端授权管理套件
	/// </summary>
	public class SWAuthClientEasiVke : SWAuthClientBase
	{
		#region AuthSoftwareInfo

		/// <summary>
		/// 系统授权名称
		/// </summary>
		private const string AuthSoftwareName = "EasiVke";

		/// <summary>
		/// 系统授权识别码
		/// </summary>
		private const string AuthSoftwareCode = "14";

		#endregion

		#region Properties

		public override bool IsSupportHardwareBinding
		{
			get { return true; }
		}
        public override bool IsSupportAntiRegister
        {
            get { return false; }
        }

		#endregion

		#region Constructors

		public SWAuthClientEasiVke(string softwareVersionCode)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName)
		{

		}

		public SWAuthClientEasiVke(string softwareVersionCode, SWAuthClientSetting authClientSetting)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName, authClientSetting)
		{

		}

		#endregion
	}
}
