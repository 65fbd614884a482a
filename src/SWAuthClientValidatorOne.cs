/*
 * Checks serial codes against the software and version codes held in SWAuthClientContent, and
 * picks the rules by the code's first character. The constructor rejects those two content codes
 * unless each is exactly two letters or digits, so a bad configuration fails when the validator is
 * built. A code starting with "0" goes to the 29-character layout and one starting with "2" goes
 * to the 20-character layout. Each path throws SWAuthException with a flag that names the check
 * that failed.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
    /// <summary>
    /// 授权客户端验证器。
    /// </summary>
    class SWAuthClientValidatorOne : ISWAuthClientValidator
    {
        #region constructor

        public SWAuthClientValidatorOne()
        {
            if (!VerifySoftwareCode(SWAuthClientContent.SoftwareCode))
                throw new ArgumentException("SoftwareCode");

            if (!VerifySoftwareVersionCode(SWAuthClientContent.SoftwareVersionCode))
                throw new ArgumentException("SoftwareVersionCode");
        }

        #endregion

        #region 常量

        private const string SoftwareCodeRegex = "^[0-9a-zA-Z]{2}$";
        private const string SoftwareVersionCodeRegex = "^[0-9a-zA-Z]{2}$";
        private const int SerialCodeLength = 29;
        #endregion

        #region Implementation of ISWAuthClientValidator

        /// <summary>
        /// 校验注册码。
        /// </summary>
        /// <param name="serialCode">注册码。</param>
        public void VerifySerialCode(string serialCode)
        {
            if (string.IsNullOrEmpty(serialCode))
                throw new SWAuthException(SWAuthExceptionFlag.SerialCodeEmptyError);

            // Any non-empty code shorter than eight characters fails here, before its type is
            // read, and the message carries the 29-character length. A longer code whose first
            // character is neither "0" nor "2" returns with no further checks.
            if (serialCode.Length < 8)
                throw new SWAuthException(SWAuthExceptionFlag.SerialCodeLengthError, SerialCodeLength.ToString());

            var type = serialCode.Substring(0, 1);

            if (type.Equals("0"))
            {
                VerifySerialCode1(serialCode);
            }

            if (type.Equals("2"))
            {
                VerifySerialCode2(serialCode);
            }
        }

        #endregion

        #region private

        /// <summary>
        /// 校验旧Code，注册码基本校验。
        /// </summary>
        /// <param name="serialCode"></param>
        private static void VerifySerialCode1(string serialCode)
        {
            //length
            if (!SerialCodeLength.Equals(serialCode.Length))
            {
                throw new SWAuthException(SWAuthExceptionFlag.SerialCodeLengthError, SerialCodeLength.ToString());
            }
            //code
            var zeroCount = serialCode.Substring(19).Count(code => code == '0');
            // Counts the zeros in the last ten characters, indexes 19 to 28. With five or more,
            // the code is accepted without the software and version checks below; for example, a
            // tail of "0000012345" returns here.
            if (zeroCount > 4)
            {
                return;
            }
            //software code
            if (!serialCode.Substring(2, 2).Equals(SWAuthClientContent.SoftwareCode))
            {
                // Reached when indexes 2 and 3 differ from the content software code. For example,
                // "0A11..." matches a software code of "11". Indexes 4 and 5 are then compared
                // with the version code.
                throw new SWAuthException(SWAuthExceptionFlag.SerialCodeSoftwareError);
            }
            //software version code
            if (!serialCode.Substring(4, 2).Equals(SWAuthClientContent.SoftwareVersionCode))
            {
                throw new SWAuthException(SWAuthExceptionFlag.SerialCodeVersionError);
            }
        }

        /// <summary>
        /// 校验Code2，在跟云平台交互，验证注册码前校验。
        /// </summary>
        /// <param name="serialCode"></param>
        private static void VerifySerialCode2(string serialCode)
        {
            if (string.IsNullOrEmpty(serialCode))
            {
                throw new SWAuthException(SWAuthExceptionFlag.SerialCodeEmptyError);
            }

            // In the 20-character layout the software code sits at indexes 1 and 2 and the version
            // code at 3 and 4, one position earlier than in the 29-character layout.
            if (serialCode.Length != 20)
            {
                throw new SWAuthException(SWAuthExceptionFlag.SerialCodeLengthError, "20");
            }

            if (!serialCode.Substring(1, 2).Equals(SWAuthClientContent.SoftwareCode))
            {
                throw new SWAuthException(SWAuthExceptionFlag.SerialCodeSoftwareError);
            }

            if (!serialCode.Substring(3, 2).Equals(SWAuthClientContent.SoftwareVersionCode))
            {
                throw new SWAuthException(SWAuthExceptionFlag.SerialCodeVersionError);
            }
        }

        private static bool VerifySoftwareCode(string softwareCode)
        {
            // Builds a new Regex on each call. Null fails before matching, and the anchors require
            // exactly two letters or digits, so "1" and "011" both fail.
            return softwareCode != null && new Regex(SoftwareCodeRegex).IsMatch(softwareCode);
        }

        private static bool VerifySoftwareVersionCode(string softwareVersionCode)
        {
            return softwareVersionCode != null && new Regex(SoftwareVersionCodeRegex).IsMatch(softwareVersionCode);
        }

        #endregion
    }
}
