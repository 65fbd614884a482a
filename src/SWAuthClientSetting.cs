/*
 * Holds the connection and storage settings for an authorization client and falls back to built-in
 * defaults when a value is unset. The service address, folder and both timeouts are worked out
 * each time they are read. A getter still returns a usable value even if its setter was never
 * called.
 */
using System;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
    /// <summary>
    /// 授权客户端设置。
    /// </summary>
    public class SWAuthClientSetting
    {
        #region 常量

        private const string DefaultAuthServiceAddressBase = @"http://register.example";
        private const string DefaultAuthServiceAddress = "/EasiRegisterWcfService.svc/SWAuthService";

        #endregion

        #region ctor

        public SWAuthClientSetting()
        {
            IsCompatibledBackward = true;
        }

        #endregion

        #region 成员

        private string _authServiceAddressBase;
        private string _authFolder;
        private TimeSpan _sendTimeOut;
        private TimeSpan _recivedTimeOut;

        #endregion

        #region 属性

        public string AuthServiceAddressBase
        {
            get { return !string.IsNullOrEmpty(_authServiceAddressBase) ? _authServiceAddressBase : DefaultAuthServiceAddressBase; }
            set { _authServiceAddressBase = value; }
        }

        /// <summary>
        /// Appends the fixed service path to the base, so a base that ends in "/" gives a doubled
        /// slash before the path.
        /// </summary>
        public string AuthServiceAddress
        {
            get { return AuthServiceAddressBase + DefaultAuthServiceAddress; }
        }

        private static readonly string DefaultAuthFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        public string AuthFolder
        {
            // Only null selects the default; an empty string is returned as it is.
            // AuthServiceAddressBase differs here, because it also replaces an empty value.
            get { return _authFolder ?? DefaultAuthFolder; }
            set { _authFolder = value; }
        }

        public TimeSpan SendTimeOut
        {
            // Any value of zero seconds or less, including the unset TimeSpan.Zero and negative
            // spans, gives the 30-second default. RecivedTimeOut follows the same rule.
            get { return _sendTimeOut.TotalSeconds > 0 ? _sendTimeOut : _defaultSendTimeOut; }
            set { _sendTimeOut = value; }
        }

        public TimeSpan RecivedTimeOut
        {
            get { return _recivedTimeOut.TotalSeconds > 0 ? _recivedTimeOut : _defaultReceiveTimeout; }
            set { _recivedTimeOut = value; }
        }

        /// <summary>
        /// 是否向后兼容（旧的加文件时代）。
        /// </summary>
        public bool IsCompatibledBackward { get; set; }

        private readonly TimeSpan _defaultReceiveTimeout = new TimeSpan(0, 0, 0, 30);
        private readonly TimeSpan _defaultSendTimeOut = new TimeSpan(0, 0, 0, 30);

        #endregion
    }
}
