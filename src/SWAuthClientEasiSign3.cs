/*
 * Product client that only supplies its name and code. Hardware binding and anti-register keep the
 * base default of false, so all its behavior comes from the base.
 */
namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	/// <summary>
	/// 易签到3.0客户端授权管理套件
	/// </summary>
	public class SWAuthClientEasiSign3 : SWAuthClientBase
	{
		#region AuthSoftwareInfo

		/// <summary>
		/// 系统授权名称
		/// </summary>
		private const string AuthSoftwareName = "EasiSign3";

		/// <summary>
		/// 系统授权识别码
		/// </summary>
		private const string AuthSoftwareCode = "19";

		#endregion

		#region Constructors
		
		public SWAuthClientEasiSign3(string softwareVersionCode)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName)
		{

		}

		public SWAuthClientEasiSign3(string softwareVersionCode, SWAuthClientSetting authClientSetting)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName, authClientSetting)
		{

		}

		#endregion
	}
}
