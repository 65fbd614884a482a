/*
 * Obsolete product client on the old-license base whose binding check asks the device library for
 * a touch device directly, not through the MCU hooks. While no device is found it returns false
 * and registers a callback that checks again after one second and then raises
 * OnHardwareBindingSucceed.
 */
using System;
using SWCoreSharp.SWConverter;
using SWCoreSharp.SWInterop;
using SWCoreSharp.SWCommon;
using System.Threading;
namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	/// <summary>
	/// 易简会议客户端授权管理套件
	/// </summary>
    [Obsolete("此类型已不再提供实现。", true)]
	public class SWAuthClientEasyMeeting : SWAuthClientOriginBase
	{
		#region AuthSoftwareInfo

		/// <summary>
		/// 系统授权名称
		/// </summary>
		private const string AuthSoftwareName = "EasyMeeting";

		/// <summary>
		/// 系统授权识别码
		/// </summary>
		private const string AuthSoftwareCode = "06";

		#endregion
		
		#region Paths

		/// <summary>
		/// 初始序列A的文本路径，兼容初始授权
		/// </summary>
		protected override string LicenseAPath { get { return @"C:\Windows\System32\WSEEWOEMA.enaf"; } }

        /// <summary>
        /// 初始序列B的文本路径，兼容初始授权
        /// </summary>
        protected override string LicenseBPath { get { return @"C:\Windows\System32\WSEEWOEMB.enaf"; } }

        #endregion

		#region Properties

		public override bool IsSupportHardwareBinding
		{
			get { return true; }
		}

		#endregion

		#region Constructors

		public SWAuthClientEasyMeeting(string softwareVersionCode)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName)
		{

		}

		public SWAuthClientEasyMeeting(string softwareVersionCode, SWAuthClientSetting authClientSetting)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName, authClientSetting)
		{

		}

        [Obsolete("此函数已不再提供实现。", true)]
        public override bool VerifyHardwareBinding()
        {
            // Binding is on in this class, so the guard matters only for a subclass that turns it
            // off.
            if (!IsSupportHardwareBinding) { return false; }

            try
            {
                // An immediate success needs no callback.
                if (SWMachineUtility.VerifyTouch())
                {
                    return true;
                }

                // Callers get false now and must wait for the event. The handler is tested for
                // null before the second touch check because it is a public field.
                SWMachineUtility.SetTouchCallback(() =>
                    {
                        Thread.Sleep(1000);
                        if (OnHardwareBindingSucceed != null && SWMachineUtility.VerifyTouch())
                        {
                            OnHardwareBindingSucceed();
                        }
                    });

                return false;
            }
            catch (DllNotFoundException ex)
            {
                // Only a missing native library is translated; other failures propagate unchanged.
                throw new SWAuthException(SWAuthExceptionFlag.DependentFileNoFound, ex.Message);
            }
        }

		#endregion
	}
}
