/*
 * Implements a trial license that allows a fixed number of uses and spends one on each successful
 * VerifyLicense call.
 */
namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
    internal class SWTimesAuthLicenseInfo : SWAuthLicenseInfoBase
    {
        public int AvailableTimes { get; set; }
    }

    internal class SWTimesAuthLicenser : SWAuthLicenserBase<SWTimesAuthLicenseInfo>
    {
        #region override

        public override SWAuthLicenseType LicenseType
        {
            get { return SWAuthLicenseType.Times; }
        }

        public override int LicenseParam
        {
            get { return LicenseInfo.AvailableTimes; }
        }

        public override bool IsTrial { get { return true; } }

        public override void VerifyLicense()
        {
            base.VerifyLicense();
            // Checked before decrementing, so the count is never decremented below 0. A count of 1
            // passes and becomes 0, and the next call throws LicenseTrialTimesExpired.
            if (LicenseInfo.AvailableTimes <= 0)
            {
                throw new SWAuthException(SWAuthExceptionFlag.LicenseTrialTimesExpired);
            }

            LicenseInfo.AvailableTimes--;

            // Marks that GetLicenseData now yields the decremented count.
            IsChanged = true;
        }

        protected override void SetLicenseParams(string serialParam)
        {
            // int.Parse throws FormatException on a non-numeric parameter.
            LicenseInfo.AvailableTimes = int.Parse(serialParam);
        }

        protected override void SetLicenseParams(SWCoreSharp.SWCommon.SWBytesReader licenseReader)
        {
            LicenseInfo.AvailableTimes = licenseReader.ReadInt32();
        }

        protected override void BuildLicenseParams(ref SWCoreSharp.SWCommon.SWBytesBuilder licenseBuilder)
        {
            licenseBuilder.Append(LicenseInfo.AvailableTimes);
        }
        #endregion
    }
}
