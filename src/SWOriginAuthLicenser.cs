/*
 * Implements the licenser for type code "00". It checks only the shape of the serial code and
 * stores no extra fields in its bytes.
 */
using System;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
    class SWOriginAuthLicenseInfo : SWAuthLicenseInfoBase
    {

    }

    class SWOriginAuthLicenser : SWAuthLicenserBase<SWOriginAuthLicenseInfo>
    {
        private int _licenseParam;
        public override SWAuthLicenseType LicenseType
        {
            get { return SWAuthLicenseType.Permanent; }
        }

        public override int LicenseParam
        {
            get { return _licenseParam; }
        }

        public override bool IsTrial
        {
            get { return false; }
        }

        protected override void SetLicenseParams(string authParams)
        {
            // The parsed value exists only in memory. The reader overload restores nothing, so a
            // licenser loaded from bytes reports LicenseParam 0.
            _licenseParam = Int32.Parse(authParams);
        }

        protected override void SetLicenseParams(SWCoreSharp.SWCommon.SWBytesReader licenseReader)
        {
        }

        protected override void BuildLicenseParams(ref SWCoreSharp.SWCommon.SWBytesBuilder licenseBuilder)
        {
        }

        public override void VerifyLicense()
        {
            // Replaces the base check entirely. DefaultValidator is not used, and the serial code
            // must be 29 characters long and start with "01".
            if (
                LicenseInfo == null
                || string.IsNullOrEmpty(LicenseInfo.SerialCode)
                || LicenseInfo.SerialCode.Length != 29
                || LicenseInfo.SerialCode.Substring(0, 2) != "01"
                )
            {
                throw new SWAuthException(SWAuthExceptionFlag.LicenseInvalid);
            }
        }
    }
}
