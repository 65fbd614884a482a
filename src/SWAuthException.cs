using System;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
    /// <summary>
    /// 授权模块异常。
    /// </summary>
    public class SWAuthException : Exception
    {
        /// <summary>
        /// Prefix of the public error code.
        /// </summary>
        private const string ErrorCodePrefix = "AC";
        /// <summary>
        /// 获取异常标志。
        /// </summary>
        public SWAuthExceptionFlag ExceptionFlag { get; private set; }

        /// <summary>
        /// 获取错误码。
        /// </summary>
        public string ErrorCode
        {
            // Flag value padded to three digits, e.g. flag 7 gives "AC007"; values above 999 give
            // more digits.
            get { return ErrorCodePrefix + ((int)ExceptionFlag).ToString("000"); }
        }

        /// <summary>
        /// 初始化 <see cref="SWAuthException"/>。
        /// </summary>
        /// <param name="exceptionFlag">异常标志。</param>
        /// <param name="message">异常消息。</param>
        public SWAuthException(SWAuthExceptionFlag exceptionFlag, string message = "")
            : base(message)
        {
            // The message defaults to empty; callers often put the expected length in it.
            ExceptionFlag = exceptionFlag;
        }
    }
}
