/*
 * Implements a trial license that counts days of use rather than elapsed days. VerifyLicense
 * spends one unit on the first call of each new calendar date, and further calls that day are
 * free. The count is checked before it is reduced and drops by at most one per call, so it is
 * never decremented below zero.
 */
using System;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
    internal class SWTimesDayAuthLicenseInfo : SWAuthLicenseInfoBase
    {
        public int AvailableTimes { get; set; }
        public DateTime LastUsedTime { get; set; }
    }

    internal class SWTimesDayAuthLicenser : SWAuthLicenserBase<SWTimesDayAuthLicenseInfo>
    {
        #region 属性

        public override SWAuthLicenseType LicenseType
        {
            get { return SWAuthLicenseType.TimesDay; }
        }

        public override int LicenseParam
        {
            get { return LicenseInfo.AvailableTimes; }
        }

        public override bool IsTrial { get { return true; } }

        #endregion

        public override void VerifyLicense()
        {
            //验证软件，版本
            base.VerifyLicense();
            if (LicenseInfo.AvailableTimes <= 0)
            {
                throw new SWAuthException(SWAuthExceptionFlag.LicenseTrialTimesDayExpired);
            }

            if (LicenseInfo.LastUsedTime.CompareTo(DateTime.Now) > 0)
            {
                //修改时间，倒退，直接减可有效使用天数
                LicenseInfo.AvailableTimes--;
            }
            else
            {
                // For example, a license initialised on Monday with 3 stays at 3 through two
                // checks on Monday and drops to 2 on Wednesday. The daily licenser would have
                // charged two days for Wednesday.
                if (LicenseInfo.LastUsedTime.Date != DateTime.Now.Date)
                {
                    //减少一天
                    LicenseInfo.AvailableTimes--;
                }
            }

            LicenseInfo.LastUsedTime = DateTime.Now;
            IsChanged = true;
        }

        protected override void SetLicenseParams(string serialParam)
        {
            LicenseInfo.AvailableTimes = int.Parse(serialParam);
            // Starting LastUsedTime at now makes the day of initialisation free.
            LicenseInfo.LastUsedTime = DateTime.Now;
        }

        protected override void SetLicenseParams(SWCoreSharp.SWCommon.SWBytesReader licenseReader)
        {
            LicenseInfo.AvailableTimes = licenseReader.ReadInt32();
            LicenseInfo.LastUsedTime = licenseReader.ReadDateTime();
        }

        protected override void BuildLicenseParams(ref SWCoreSharp.SWCommon.SWBytesBuilder licenseBuilder)
        {
            licenseBuilder.Append(LicenseInfo.AvailableTimes);
            licenseBuilder.Append(LicenseInfo.LastUsedTime);
        }

    }
}
