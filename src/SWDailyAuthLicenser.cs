/*
 * Implements a trial license that counts down calendar days. Each VerifyLicense call subtracts the
 * whole days between the last use and today, then stores the current time and sets IsChanged.
 */
using System;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
    internal class SWDailyAuthLicenseInfo : SWAuthLicenseInfoBase
    {
        public int AvailableDay { get; set; }
        public DateTime LastUsedTime { get; set; }
    }

    internal class SWDailyAuthLicenser : SWAuthLicenserBase<SWDailyAuthLicenseInfo>
    {
        #region 属性

        public override SWAuthLicenseType LicenseType
        {
            get { return SWAuthLicenseType.Daily; }
        }

        public override int LicenseParam
        {
            get { return LicenseInfo.AvailableDay; }
        }

        public override bool IsTrial { get { return true; } }

        #endregion

        public override void VerifyLicense()
        {
            //验证软件，版本
            base.VerifyLicense();
            // If the count reaches zero during a call, that call still succeeds; the next call
            // throws here.
            if (LicenseInfo.AvailableDay <= 0)
            {
                throw new SWAuthException(SWAuthExceptionFlag.LicenseTrialDayExpired);
            }

            // Any later last-use time counts, even one minutes ahead on the same day, so a small
            // clock change costs one day.
            if (LicenseInfo.LastUsedTime.CompareTo(DateTime.Now) > 0)
            {
                //修改时间，倒退，直接减可有效使用天数
                LicenseInfo.AvailableDay--;
            }
            else
            {
                var now = DateTime.Now;
                var current = new DateTime(now.Year, now.Month, now.Day);
                // Both times are cut to midnight, so elapsed hours do not matter. A last use at
                // 23:50 and a check at 00:10 the next day gives 1, while two uses on the same day
                // give 0.
                var last = new DateTime(LicenseInfo.LastUsedTime.Year, LicenseInfo.LastUsedTime.Month, LicenseInfo.LastUsedTime.Day);

                var days = (int)(current - last).TotalDays;

                LicenseInfo.AvailableDay -= days;
            }

            if (LicenseInfo.AvailableDay < 0)
            {
                LicenseInfo.AvailableDay = 0;
            }

            LicenseInfo.LastUsedTime = DateTime.Now;

            IsChanged = true;
        }

        protected override void SetLicenseParams(string serialParam)
        {
            // int.Parse throws on a non-numeric parameter. Setting LastUsedTime to now means a
            // check on the same day costs nothing.
            LicenseInfo.AvailableDay = int.Parse(serialParam);
            LicenseInfo.LastUsedTime = DateTime.Now;
        }

        protected override void SetLicenseParams(SWCoreSharp.SWCommon.SWBytesReader licenseReader)
        {
            LicenseInfo.AvailableDay = licenseReader.ReadInt32();
            LicenseInfo.LastUsedTime = licenseReader.ReadDateTime();
        }

        protected override void BuildLicenseParams(ref SWCoreSharp.SWCommon.SWBytesBuilder licenseBuilder)
        {
            licenseBuilder.Append(LicenseInfo.AvailableDay);
            licenseBuilder.Append(LicenseInfo.LastUsedTime);
        }
    }
}
