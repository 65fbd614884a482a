/*
 * Obsolete product client on the old-license base with hardware binding off. Its old license files
 * sit under the user's templates folder, not a fixed system path, so the B file that is converted
 * depends on the current user profile.
 */
using System;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	/// <summary>
	/// 易签客户端授权管理套件
	/// </summary>
	[Obsolete("此类型已不再提供实现。", true)]
	public class SWAuthClientEasiSign : SWAuthClientOriginBase
	{
		#region AuthSoftwareInfo

		/// <summary>
		/// 系统授权名称
		/// </summary>
		private const string AuthSoftwareName = "EasiSign";

		/// <summary>
		/// 系统授权识别码
		/// </summary>
		private const string AuthSoftwareCode = "05";

		#endregion
		
		#region Paths

		/// <summary>
		/// 初始序列A的文本路径，兼容初始授权
		/// </summary>
        protected override string LicenseAPath { get { return Environment.GetFolderPath(Environment.SpecialFolder.Templates) + @"\EasySign\DLL\WSEEWOES.dll"; } }

        /// <summary>
        /// 初始序列B的文本路径，兼容初始授权
        /// </summary>
        protected override string LicenseBPath { get { return Environment.GetFolderPath(Environment.SpecialFolder.Templates) + @"\EasySign\DLL\WSEEWOESTEMP.dll"; } }

        #endregion

        #region Properties

		/// <summary>
		/// Off, so base VerifyHardware returns false before it loads any device library.
		/// </summary>
		public override bool IsSupportHardwareBinding
		{
			get { return false; }
		}

		#endregion

		#region Constructors

		public SWAuthClientEasiSign(string softwareVersionCode)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName)
		{

		}

		public SWAuthClientEasiSign(string softwareVersionCode, SWAuthClientSetting authClientSetting)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName, authClientSetting)
		{

		}

		#endregion
	}
}
