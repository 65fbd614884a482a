/*
 * Obsolete product client on the plain base with hardware binding on. Its binding check relies
 * only on the MCU check, with no touch check and no callback, so the answer is immediate.
 */
using System;
using SWCoreSharp.SWConverter;
using SWCoreSharp.SWInterop;
using SWCoreSharp.SWCommon;


namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	/// <summary>
	/// 桌面盒子客户端授权管理套件
	/// </summary>
    [Obsolete("此类型已不再提供实现。", true)]
	public class SWAuthClientVelsatecMediaOffline : SWAuthClientBase
	{
		#region AuthSoftwareInfo

		/// <summary>
		/// 系统授权名称
		/// </summary>
		private const string AuthSoftwareName = "VelsatecMediaOffline";

		/// <summary>
		/// 系统授权识别码
		/// </summary>
		private const string AuthSoftwareCode = "09";

		#endregion

		#region Properties

		public override bool IsSupportHardwareBinding
		{
			get { return true; }
		}

		#endregion

		#region Constructors

		public SWAuthClientVelsatecMediaOffline(string softwareVersionCode)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName)
		{

		}

		public SWAuthClientVelsatecMediaOffline(string softwareVersionCode, SWAuthClientSetting authClientSetting)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName, authClientSetting)
		{

		}

        [Obsolete("此函数已不再提供实现。", true)]
        public override bool VerifyHardwareBinding()
        {
            // Binding is on here, so this guard matters only for a subclass that turns it off.
            if (!IsSupportHardwareBinding) { return false; }

            try
            {
                // Returns the MCU result directly; false means no retry and no event.
                return VerifyMCU();
            }
            catch (DllNotFoundException ex)
            {
                // Only a missing native library is translated into DependentFileNoFound.
                throw new SWAuthException(SWAuthExceptionFlag.DependentFileNoFound, ex.Message);
            }
        }
		#endregion
	}
}
