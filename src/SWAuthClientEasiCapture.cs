/*
 * Supplies one product's fixed authorization name and code to the client base. Hardware binding
 * and anti-register both report false, so VerifyHardware returns false at once and registration
 * uses the base flow unchanged.
 */
namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	/// <summary>
	/// 一键授屏客户端授权管理套件
	/// </summary>
	public class SWAuthClientEasiCapture : SWAuthClientBase
	{
		#region AuthSoftwareInfo

		/// <summary>
		/// 系统授权名称
		/// </summary>
		private const string AuthSoftwareName = "EasiCapture";

		/// <summary>
		/// 系统授权识别码
		/// </summary>
		private const string AuthSoftwareCode = "22";

		#endregion

		#region Properties

		public override bool IsSupportHardwareBinding
		{
			get { return false; }
		}

		public override bool IsSupportAntiRegister
		{
			get { return false; }
		}

		#endregion

		#region Constructors

		public SWAuthClientEasiCapture(string softwareVersionCode)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName)
		{

		}

		public SWAuthClientEasiCapture(string softwareVersionCode, SWAuthClientSetting authClientSetting)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName, authClientSetting)
		{

		}

		#endregion
	}
}
