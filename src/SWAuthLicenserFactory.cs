/*
 * Maps a two-digit license type code to a new licenser; each call returns a new object.
 */
using System;
using System.Data;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
    internal class SWAuthLicenserFactory
    {
        /// <summary>
        /// 根据授权类型获取授权管理器。
        /// </summary>
        /// <param name="authLicenserCode">授权类型。</param>
        /// <returns>授权管理器。</returns>
        public static ISWAuthLicenser GetAuthLicenser(string authLicenserCode)
        {
            ISWAuthLicenser authLicenser = null;
            // "05", "06" and any other string, including null, match no case and reach the
            // exception below. "00" selects SWOriginAuthLicenser, whose LicenseType is still
            // Permanent.
            switch (authLicenserCode)
            {
                case "00":
                    authLicenser = new SWOriginAuthLicenser();
                    break;
                case "01":
                    authLicenser = new SWPermanentAuthLicenser();
                    break;
                case "02":
                    authLicenser = new SWDailyAuthLicenser();
                    break;
                case "03":
                    authLicenser = new SWTimesAuthLicenser();
                    break;
                case "04":
                    authLicenser = new SWTimesDayAuthLicenser();
                    break;
                case "07":
                    authLicenser = new SWOfficialDayAuthLicenser();
                    break;
            }

            if (authLicenser == null)
            {
                // VersionNotFoundException comes from System.Data, and the message names the code
                // that did not match.
                throw new VersionNotFoundException(String.Format("AuthLicenser of {0}", authLicenserCode));
            }
            return authLicenser;
        }
    }
}
