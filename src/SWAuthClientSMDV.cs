/*
 * Defines the SMDV authorization client. It passes the fixed software code "11" and the name
 * "SMDV" to SWAuthClientBase along with the caller's version code, and it turns hardware binding
 * off.
 */
namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
    /// <summary>
    /// 授权客户端(SMDV)。
    /// </summary>
    public class SWAuthClientSMDV : SWAuthClientBase
    {
        #region 常量

        /// <summary>
        /// 授权软件簿名(SMDV)。
        /// </summary>
        private const string AuthSoftwareName = "SMDV";

        /// <summary>
        /// 授权软件编码(11)。
        /// </summary>
        private const string AuthSoftwareCode = "11";

        #endregion

        #region 重构属性

        /// <summary>
        /// Reports no hardware binding, which matches VerifyHardwareBinding returning false without
        /// checking anything.
        /// </summary>
        public override bool IsSupportHardwareBinding
        {
            get { return false; }
        }

        #endregion

        #region ctor

        public SWAuthClientSMDV(string softwareVersionCode)
            : base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName)
        {
        }

        /// <summary>
        /// Same as the other constructor, but it also forwards the caller's SWAuthClientSetting to
        /// the base.
        /// </summary>
        public SWAuthClientSMDV(string softwareVersionCode, SWAuthClientSetting authClientSetting)
            : base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName, authClientSetting)
        {
        }

        #endregion

        #region 重构函数

        public override bool VerifyHardwareBinding()
        {
            return false;
        }

        #endregion
    }
}
