/*
 * Reuses the daily countdown unchanged but reports the type OfficialDay and IsTrial false.
 */
namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
    internal class SWOfficialDayAuthLicenser : SWDailyAuthLicenser
    {
        public override SWAuthLicenseType LicenseType
        {
            get { return SWAuthLicenseType.OfficialDay; }
        }

        public override bool IsTrial
        {
            get { return false; }
        }
    }
}
