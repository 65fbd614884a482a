/*
 * Provides the shared life cycle of a license. LicenseInfo is built either from a serial code and
 * parameter string or from saved bytes, checked with VerifyLicense, and written back with
 * GetLicenseData. Subclasses supply their own parameters through SetLicenseParams and
 * BuildLicenseParams, which read and write the LicenseInfo object the base has just filled. The
 * byte layout is the software code, version code and serial code as length-prefixed strings, then
 * AuthTime, then the subclass fields.
 */
using System;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
    /// <summary>
    /// 授权管理基类。
    /// </summary>
    /// <typeparam name="T"></typeparam>
    abstract class SWAuthLicenserBase<T> : ISWAuthLicenser
        where T : SWAuthLicenseInfoBase, new()
    {
        /// <summary>
        /// 获取授权类型。
        /// </summary>
        public abstract SWAuthLicenseType LicenseType { get; }

        /// <summary>
        /// 获取授权类型编码。
        /// </summary>
        public string AuthTypeCode { get { return ((int)LicenseType).ToString("00"); } }

        /// <summary>
        /// 授权数据版本。
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// 授权参数。
        /// </summary>
        public abstract int LicenseParam { get; }

        /// <summary>
        /// 授权信息。
        /// </summary>
        public T LicenseInfo { get; protected set; }

        public abstract bool IsTrial { get; }

        /// <summary>
        /// Starts false in the constructor and is set only by subclasses, after VerifyLicense
        /// changes a counter or timestamp. InitLicenser does not reset it.
        /// </summary>
        public bool IsChanged { get; protected set; }

        protected abstract void SetLicenseParams(string authParams);

        protected abstract void SetLicenseParams(SWCoreSharp.SWCommon.SWBytesReader licenseReader);

        protected abstract void BuildLicenseParams(ref SWCoreSharp.SWCommon.SWBytesBuilder licenseBuilder);

        /// <summary>
        /// 初始化 <see cref="SWAuthLicenserBase{T}"/> 类的新实例。
        /// </summary>
        protected SWAuthLicenserBase()
        {
            LicenseInfo = new T();
            IsChanged = false;
        }

        /// <summary>
        /// 初始化授权管理器。
        /// </summary>
        /// <param name="serialCode">注册码。</param>
        /// <param name="serialParam">注册参数。</param>
        public void InitLicenser(string serialCode, string serialParam)
        {
            var authLicenseInfo = new T
            {
                SoftwareCode = SWAuthClientContent.SoftwareCode,
                SoftwareVersionCode = SWAuthClientContent.SoftwareVersionCode,
                SerialCode = serialCode,
                AuthTime = DateTime.Now
            };

            // LicenseInfo must be replaced before SetLicenseParams runs, because subclasses write
            // their parameters into LicenseInfo. Swapping the two lines would put the parameters
            // on the discarded object.
            LicenseInfo = authLicenseInfo;
            SetLicenseParams(serialParam);
        }

        /// <summary>
        /// 初始化授权管理器。
        /// </summary>
        /// <param name="licenseBytes">授权数据。</param>
        public void InitLicenser(byte[] licenseBytes)
        {
            var licenseReader = new SWCoreSharp.SWCommon.SWBytesReader(licenseBytes);

            // The object initializer runs the reads in the order written, and that order must
            // match the order in which GetLicenseData appends the same fields.
            var authLicenseInfo = new T
            {
                SoftwareCode = licenseReader.ReadStringByLength(),
                SoftwareVersionCode = licenseReader.ReadStringByLength(),
                SerialCode = licenseReader.ReadStringByLength(),
                AuthTime = licenseReader.ReadDateTime()
            };

            LicenseInfo = authLicenseInfo;
            SetLicenseParams(licenseReader);
        }

        /// <summary>
        /// 验证授权信息。
        /// </summary>
        public virtual void VerifyLicense()
        {
            try
            {
                SWAuthClientValidatorFactory.DefaultValidator.VerifySerialCode(LicenseInfo.SerialCode);
            }
            catch (Exception)
            {
                // Any failure here, including an ArgumentException from the validator's
                // constructor on first use, is reported as LicenseInvalid, and the original flag
                // is lost.
                throw new SWAuthException(SWAuthExceptionFlag.LicenseInvalid);
            }
        }

        /// <summary>
        /// 获取授权数据。
        /// </summary>
        /// <returns>授权数据。</returns>
        public byte[] GetLicenseData()
        {
            var licenseBuilder = new SWCoreSharp.SWCommon.SWBytesBuilder();

            licenseBuilder.AppendWithLength(LicenseInfo.SoftwareCode);
            licenseBuilder.AppendWithLength(LicenseInfo.SoftwareVersionCode);
            licenseBuilder.AppendWithLength(LicenseInfo.SerialCode);

            // VersionCode, AuthLicenserCode and Version are not part of these bytes.
            licenseBuilder.Append(LicenseInfo.AuthTime);

            BuildLicenseParams(ref licenseBuilder);

            return licenseBuilder.ToBytes();
        }

        public string GetSerialCode()
        {
            return LicenseInfo.SerialCode;
        }
    }
}
