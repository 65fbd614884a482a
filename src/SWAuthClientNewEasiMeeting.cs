/*
 * Obsolete product client on the plain base with hardware binding off. Its binding check would try
 * the MCU check, then the touch check, then register a delayed touch callback, but the guard stops
 * it first unless a subclass turns binding on.
 */
using System;
using SWCoreSharp.SWCommon;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	/// <summary>
	/// 超级投屏客户端授权管理套件
	/// </summary>
    [Obsolete("此类型已不再提供实现。", true)]
	public class SWAuthClientNewEasiMeeting : SWAuthClientBase
	{
		#region AuthSoftwareInfo

		/// <summary>
		/// 系统授权名称
		/// </summary>
		private const string AuthSoftwareName = "NewEasiMeeting";

		/// <summary>
		/// 系统授权识别码
		/// </summary>
		private const string AuthSoftwareCode = "08";

		#endregion

		#region Properties

		public override bool IsSupportHardwareBinding
		{
			get { return false; }
		}

		#endregion

		#region Constructors

		public SWAuthClientNewEasiMeeting(string softwareVersionCode)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName)
		{

		}

		public SWAuthClientNewEasiMeeting(string softwareVersionCode, SWAuthClientSetting authClientSetting)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName, authClientSetting)
		{

		}

        [Obsolete("此函数已不再提供实现。", true)]
        public override bool VerifyHardwareBinding()
        {
            // Binding is off here, so this returns false before any device call.
            if (!IsSupportHardwareBinding) { return false; }

            try
            {
                if (SWMachineUtility.VerifyMCU())
                {
                    return true;
                }
                if (SWMachineUtility.VerifyTouch())
                {
                    return true;
                }

                // Reached only when neither check passed; it waits one second, checks touch again
                // and raises the event if a handler is set.
                SWMachineUtility.SetTouchCallback(() =>
                    {
                        System.Threading.Thread.Sleep(1000);
                        if (OnHardwareBindingSucceed != null && SWMachineUtility.VerifyTouch())
                        {
                            OnHardwareBindingSucceed();
                        }
                    });

                return false;
            }
            catch (System.DllNotFoundException ex)
            {
                // Translates a missing native library into DependentFileNoFound.
                throw new SWAuthException(SWAuthExceptionFlag.DependentFileNoFound, ex.Message);
            }
        }

		#endregion
	}
}
