/*
 * Product client with hardware binding on and anti-register off. Registration and offline checks
 * are the base ones, and VerifyHardware runs the touch check with its delayed callback.
 */
namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	/// <summary>
	/// 交互白板3.0客户端授权管理套件
	/// </summary>
	public class SWAuthClientEasiNoteEdu3 : SWAuthClientBase
	{
		#region AuthSoftwareInfo

		/// <summary>
		/// 系统授权名称
		/// </summary>
		private const string AuthSoftwareName = "EasiNote3";

		/// <summary>
		/// 系统授权识别码
		/// </summary>
		private const string AuthSoftwareCode = "15";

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

		public SWAuthClientEasiNoteEdu3(string softwareVersionCode)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName)
		{

		}

		public SWAuthClientEasiNoteEdu3(string softwareVersionCode, SWAuthClientSetting authClientSetting)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName, authClientSetting)
		{

		}

		#endregion
	}
}
