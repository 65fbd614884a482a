/*
 * Implements a permanent license tied to a machine. Initialising from a serial code records the
 * current machine code, which is saved in the bytes and checked again on each VerifyLicense call.
 */
using SWCoreSharp.SWCommon;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
    internal class SWPermanentAuthLicenseInfo : SWAuthLicenseInfoBase
    {
        public string MachineCode { get; set; }
    }

    internal class SWPermanentAuthLicenser : SWAuthLicenserBase<SWPermanentAuthLicenseInfo>
    {
        #region 变量

        private int _licenseParam;

        #endregion

        #region 属性

        public override SWAuthLicenseType LicenseType
        {
            get { return SWAuthLicenseType.Permanent; }
        }

        /// <summary>
        /// 授权参数。
        /// </summary>
        public override int LicenseParam
        {
            get { return _licenseParam; }
        }

        public override bool IsTrial { get { return false; } }

        #endregion

        public override void VerifyLicense()
        {
            base.VerifyLicense();
            // Runs after the serial-code check, so an invalid serial code reports LicenseInvalid
            // before the machine code is examined.
            SWAuthMachineCodeUtility.VerifyMachineCode(LicenseInfo.MachineCode);
        }

        protected override void SetLicenseParams(string serialParam)
        {
            // The parameter is kept only in this field, so loading from bytes leaves it at 0.
            _licenseParam = int.Parse(serialParam);
            LicenseInfo.MachineCode = SWAuthMachineCodeUtility.GetMachineCode();
        }

        protected override void SetLicenseParams(SWCoreSharp.SWCommon.SWBytesReader licenseReader)
        {
            LicenseInfo.MachineCode = licenseReader.ReadStringByLength();
        }

        protected override void BuildLicenseParams(ref SWCoreSharp.SWCommon.SWBytesBuilder licenseBuilder)
        {
            licenseBuilder.AppendWithLength(LicenseInfo.MachineCode);
        }

    }
}
