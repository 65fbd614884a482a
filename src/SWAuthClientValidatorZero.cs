/*
 * Validates serial codes in the 29-character layout whose first two characters are "01" or "02",
 * and throws SWAuthException at the first check that fails.
 */
using System.Linq;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
    /// <summary>
    /// 授权客户端验证器。
    /// </summary>
    class SWAuthClientValidatorZero : ISWAuthClientValidator
    {
        private const int SerialCodeLength = 29;
        #region Implementation of ISWAuthClientValidator

        public void VerifySerialCode(string serialCode)
        {
            if (string.IsNullOrEmpty(serialCode)) throw new SWAuthException(SWAuthExceptionFlag.SerialCodeEmptyError);

            var serialCodeType = serialCode.Substring(0, 2);
            // The prefix is checked before the length, so a wrong prefix reports SerialCodeError
            // even when the length is also wrong.
            if (!serialCodeType.Equals("01") && !serialCodeType.Equals("02"))
            {
                throw new SWAuthException(SWAuthExceptionFlag.SerialCodeError, SerialCodeLength.ToString());
            }
            //length
            if (SerialCodeLength != serialCode.Length)
            {
                throw new SWAuthException(SWAuthExceptionFlag.SerialCodeLengthError, SerialCodeLength.ToString());
            }
            //code
            var zeroCount = serialCode.Substring(19).Count(code => code == '0');
            // Five or more zeros in the last ten characters are rejected here.
            // SWAuthClientValidatorOne does the opposite and accepts such a code early.
            if (zeroCount > 4)
            {
                throw new SWAuthException(SWAuthExceptionFlag.SerialCodeError, SerialCodeLength.ToString());
            }
        }

        #endregion
    }
}
