/*
 * Obsolete product client on the old-license base that makes each device check stricter: the MCU
 * or touch check must pass and the matching register check must also pass with MCURegisterCode.
 * Hardware binding is on, and the old license files come from fixed system-folder paths.
 */
using System;
using SWCoreSharp.SWCommon;
using SWCoreSharp.SWConverter;
using SWCoreSharp.SWInterop;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	/// <summary>
	/// 一键授屏客户端授权管理套件
	/// </summary>
    [Obsolete("此类型已不再提供实现。", true)]
	public class SWAuthClientEasiShow : SWAuthClientOriginBase
	{
		#region AuthSoftwareInfo

		/// <summary>
		/// 系统授权名称
		/// </summary>
		private const string AuthSoftwareName = "EasiShow";

		/// <summary>
		/// 系统授权识别码
		/// </summary>
		private const string AuthSoftwareCode = "04";

		#endregion

        /// <summary>
        /// Passed unchanged to both register checks below.
        /// </summary>
        private const string MCURegisterCode = "EISW";

        #region Paths

        /// <summary>
        /// 初始序列A的文本路径，兼容初始授权
        /// </summary>
        protected override string LicenseAPath { get { return @"C:\Windows\System32\USEWOESA.enaf"; } }

        /// <summary>
        /// 初始序列B的文本路径，兼容初始授权
        /// </summary>
        protected override string LicenseBPath { get { return @"C:\Windows\System32\USEWOESB.enaf"; } }

        #endregion

		#region Properties

		public override bool IsSupportHardwareBinding
		{
			get { return true; }
		}

		#endregion

		#region Constructors

		public SWAuthClientEasiShow(string softwareVersionCode)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName)
		{

		}

		public SWAuthClientEasiShow(string softwareVersionCode, SWAuthClientSetting authClientSetting)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName, authClientSetting)
		{

		}

        [Obsolete("此函数已不再提供实现。", true)]
        protected override bool VerifyMCU()
        {
            // The && stops early, so the register check runs only after the MCU check succeeds.
            return SWMachineUtility.VerifyMCU() && SWMachineUtility.VerifyMCURegister(MCURegisterCode);
        }

        [Obsolete("此函数已不再提供实现。", true)]
        protected override bool VerifyMCUByTouch()
        {
            // This override is what the base VerifyHardware calls, so the touch callback rechecks
            // both parts as well.
            return SWMachineUtility.VerifyMCUByTouch() && SWMachineUtility.VerifyMCURegisterByTouch(MCURegisterCode);
        }

		#endregion
	}
}
