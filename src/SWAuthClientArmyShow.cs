/*
 * Binds one product's fixed authorization name and code to the shared client base and passes the
 * caller's version code and optional settings straight through. Both support switches report
 * false, so base VerifyHardware returns false at once and never loads a device library.
 */
namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	/// <summary>
	/// 军政教学管理系统客户端授权管理套件
	/// </summary>
	public class SWAuthClientArmyShow : SWAuthClientBase
	{
		#region AuthSoftwareInfo

		/// <summary>
		/// 系统授权名称
		/// </summary>
		private const string AuthSoftwareName = "ArmyShow";

		/// <summary>
		/// 系统授权识别码
		/// </summary>
		private const string AuthSoftwareCode = "21";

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

		public SWAuthClientArmyShow(string softwareVersionCode)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName)
		{

		}

		public SWAuthClientArmyShow(string softwareVersionCode, SWAuthClientSetting authClientSetting)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName, authClientSetting)
		{

		}

		#endregion
	}
}
