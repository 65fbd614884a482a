/*
 * Defines an authorization client based on SWAuthClientOriginBase, with software code "03", fixed
 * license file paths and hardware binding turned on. The type and its two MCU overrides are marked
 * Obsolete with the error flag set, so any code that references them fails to compile.
 */
using System;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
    /// <summary>
    /// 授权客户端(VelsatecSense)。
    /// </summary>
    [Obsolete("此类型已不再提供实现。", true)]
    public class SWAuthClientVelsatecSense : SWAuthClientOriginBase
    {
        #region 常量

        /// <summary>
        /// 授权软件簿名(VelsatecSense)。
        /// </summary>
        private const string AuthSoftwareName = "VelsatecSense";

        /// <summary>
        /// 授权软件编码(03)。
        /// </summary>
        private const string AuthSoftwareCode = "03";

        /// <summary>
        /// Register code passed to both MCU register checks below.
        /// </summary>
        private const string MCURegisterCode = "SWSS";

        #endregion

        #region 重构属性

        /// <summary>
        /// 获取 A授权文件路径。
        /// </summary>
        protected override string LicenseAPath
        {
            get
            {
                // A fixed path in the Windows System32 folder; the B license uses a sibling file.
                return @"C:\Windows\System32\WSEEWOSENSEA.enaf";
            }
        }

        /// <summary>
        /// 获取 B授权文件路径。
        /// </summary>
        protected override string LicenseBPath
        {
            get
            {
                return @"C:\Windows\System32\WSEEWOSENSEB.enaf";
            }
        }

        public override bool IsSupportHardwareBinding
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region ctor

        public SWAuthClientVelsatecSense(string softwareVersionCode)
            : base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName)
        {
        }

        public SWAuthClientVelsatecSense(string softwareVersionCode, SWAuthClientSetting authClientSetting)
            : base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName, authClientSetting)
        {
        }

        #endregion

        #region 赋值一体机

        [Obsolete("此函数已不再提供实现。", true)]
        protected override bool VerifyMCU()
        {
            // Both checks must pass, and because of && the register check runs only after the MCU
            // check returns true. VerifyMCUByTouch keeps the same order through the touch
            // variants.
            return SWCommon.SWMachineUtility.VerifyMCU() && SWCommon.SWMachineUtility.VerifyMCURegister(MCURegisterCode);
        }

        [Obsolete("此函数已不再提供实现。", true)]
        protected override bool VerifyMCUByTouch()
        {
            return SWCommon.SWMachineUtility.VerifyMCUByTouch() && SWCommon.SWMachineUtility.VerifyMCURegisterByTouch(MCURegisterCode); 
        }

        #endregion
    }
}
