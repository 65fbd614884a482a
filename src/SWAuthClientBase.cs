/*
 * Shared base of the product clients: its constructors write product identity and settings into
 * the static SWAuthClientContent, so all instances in a process share one state and the last
 * client built wins. Online registration gets a check code from the service, builds a request,
 * sends it through a reflective WCF call over BasicHttpBinding and writes the returned license;
 * AutiRegister releases it again. Offline verification reads the local license and, when it is
 * missing or in the old format, falls back to conversion or a preset grant and then retries.
 * Failures are uploaded as logs and rethrown as SWAuthException unless they already are auth or
 * response exceptions.
 */
using System;
using System.ServiceModel;
using SWCoreSharp.SWCommon;
using SWCoreSharp.SWConverter;
using SWCoreSharp.SWSecurity;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	/// <summary>
	/// 系统授权客户端管理类
	/// </summary>
	public abstract class SWAuthClientBase
	{
		#region delegates

		/// <summary>
		/// 触摸屏设备硬件绑定成功委托
		/// </summary>
		public delegate void HardwareBindingSucceedDelegate();

		#endregion

		#region events

		/// <summary>
		/// 触摸屏设备硬件绑定成功事件处理
		/// </summary>
		public HardwareBindingSucceedDelegate OnHardwareBindingSucceed;

		#endregion

		#region Hardware

	    public virtual bool IsSupportHardwareBinding
	    {
	        get { return false; }
	    }

        /// <summary>
        /// Returns true only when binding is supported and the touch check passes right now.
        /// Otherwise it registers a touch callback and returns false, so callers must listen on
        /// OnHardwareBindingSucceed for a later success.
        /// </summary>
        public virtual bool VerifyHardware()
        {

            if (!IsSupportHardwareBinding)
            {
                return false;
            }

            try
            {
                if (VerifyMCUByTouch())
                {
                    return true;
                }

                // The callback waits one second before rechecking. The handler is tested for null
                // first because it is a public field that any caller may clear.
                SWMachineUtility.SetTouchCallback(() =>
                {
                    System.Threading.Thread.Sleep(1000);
                    if (OnHardwareBindingSucceed != null && VerifyMCUByTouch())
                    {
                        OnHardwareBindingSucceed();
                    }
                });

                return false;
            }
            catch (System.DllNotFoundException ex)
            {
                // Only a missing native library is turned into DependentFileNoFound; any other
                // exception leaves unchanged.
                throw new SWAuthException(SWAuthExceptionFlag.DependentFileNoFound, ex.Message);
            }
        }

	    /// <summary>
	    /// Hook for subclasses that add further checks on top of the plain touch check.
	    /// </summary>
	    protected virtual bool VerifyMCUByTouch()
	    {
	        return SWMachineUtility.VerifyMCUByTouch();
	    }


        /// <summary>
        /// Marked obsolete as an error. It follows the same flow as VerifyHardware but tries the
        /// MCU check before the touch check.
        /// </summary>
        [Obsolete("此函数已不再提供实现，请使用 VerifyHardware 代替。", true)]
	    public virtual bool VerifyHardwareBinding()
        {
            if (!IsSupportHardwareBinding)
            {
                return false;
            }

            try
            {
                if (VerifyMCU())
                {
                    return true;
                }
                if (VerifyMCUByTouch())
                {
                    return true;
                }

                SWMachineUtility.SetTouchCallback(() =>
                    {
                        System.Threading.Thread.Sleep(1000);
                        if (OnHardwareBindingSucceed != null && VerifyMCUByTouch())
                        {
                            OnHardwareBindingSucceed();
                        }
                    });

                return false;
            }
            catch (System.DllNotFoundException ex)
            {
                throw new SWAuthException(SWAuthExceptionFlag.DependentFileNoFound, ex.Message);
            }
        }

	    [Obsolete("此函数已不再提供实现。", true)]
	    protected virtual bool VerifyMCU()
        {
            return SWMachineUtility.VerifyMCU();
        }

        [Obsolete("此函数已不再提供实现。", true)]
        public static void Reset()
        {
            SWMachineUtility.ReleaseTouch();
        }

	    /// <summary>
	    /// Reports whether the product allows anti-registration; AutiRegister in this class does
	    /// not read it.
	    /// </summary>
	    public virtual bool IsSupportAntiRegister
	    {
	        get { return false; }
	    }

	    #endregion Hardware

        #region LicenseInfo

        /// <summary>
        /// 授权类型
        /// </summary>
        public SWAuthLicenseType LicenseType
        {
            // Reads process-wide state, so every client instance reports the same license. It
            // starts as Unknow and AutiRegister resets it to Unknow.
            get { return SWAuthClientContent.LicenseType; }
        }

        /// <summary>
        /// 参数
        /// </summary>
        public int LicenseParam
        {
            get { return SWAuthClientContent.LicenseParam; }
        }

        /// <summary>
        /// 授权码
        /// </summary>
        public string SerialCodeParam
        {
            get { return SWAuthClientContent.SerialCodeParam; }
        }

        /// <summary>
        /// 是否试用
        /// </summary>
        public bool IsTrial
        {
            // Starts as true, set by the static constructor of SWAuthClientContent.
            get { return SWAuthClientContent.IsTrial; }
        }

        #endregion LicenseInfo

        #region Constructors

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="softwareCode">产品唯一识别码</param>
        /// <param name="softwareVersionCode">产品主版本识别码</param>
        /// <param name="softwareName">产品名称</param>
        protected SWAuthClientBase(string softwareCode, string softwareVersionCode, string softwareName)
            : this(softwareCode, softwareVersionCode, softwareName, new SWAuthClientSetting())
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="softwareCode">产品唯一识别码</param>
        /// <param name="softwareVersionCode">产品主版本识别码</param>
        /// <param name="softwareName">产品名称</param>
        /// <param name="authClientSetting">配置信息</param>
        protected SWAuthClientBase(string softwareCode, string softwareVersionCode, string softwareName, SWAuthClientSetting authClientSetting)
        {
            // These are static writes. Building a client for another product replaces the identity
            // and settings used by logging, preset serials and service calls for all instances.
            SWAuthClientContent.SoftwareCode = softwareCode;
            SWAuthClientContent.SoftwareVersionCode = softwareVersionCode;
            SWAuthClientContent.SoftwareName = softwareName;
            // A null setting is stored as is, and the content getter then returns a new default
            // object on each read.
            SWAuthClientContent.AuthClientSetting = authClientSetting;
        }

        #endregion

        #region Interface

        /// <summary>
        /// Stores a preset license type and parameter. VerifyRegisterOffline writes them as a
        /// license when no license file exists, so this must be called first. Leaving the type at
        /// Unknow turns that fallback off.
        /// </summary>
        public void SetPreAuth(SWAuthLicenseType preAuthType, int preAuthParam)
        {
            SWAuthClientContent.PreLicenseType = preAuthType;
            SWAuthClientContent.PreLicenseParam = preAuthParam;
        }

        /// <summary>
        /// 删除授权文件
        /// </summary>
        public void DeleteLicense()
        {
            SWAuthLicenseUtility.DeleteLicense();
        }

        /// <summary>
        /// The serial is checked and the license location test-written before any network call, so
        /// a bad code or an unwritable folder fails without contacting the server. The license is
        /// written only after GetRegisterResponse has confirmed RegisterSuccessful.
        /// </summary>
        public void Register(string serialCode)
        {
            try
            {
                SWAuthClientValidatorFactory.DefaultValidator.VerifySerialCode(serialCode);
                string machineCode = SWAuthMachineCodeUtility.GetMachineCode();

                SWAuthLicenseUtility.TestWriteLicense();

                string authResponseString;
                GetRegisterResponse(
                    SWAuthRequestUtility.Build(
                        GetCheckCode(),
                        serialCode,
                        machineCode,
                        "",
                        SWAuthRequestVersion.One),
                    out authResponseString);

                SWAuthLicenseUtility.GenerateLicense(authResponseString, 1);
            }
            catch (SWAuthException ex)
            {
                LogAuthException(ex);
                // Auth exceptions are logged and rethrown as they are. Response exceptions pass
                // through without logging, and anything else is logged with its stack trace and
                // wrapped as UnknowError.
                throw;
            }
            catch (SWAuthResponseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogUnknowException(ex.Message + ex.StackTrace);
                throw new SWAuthException(SWAuthExceptionFlag.UnknowError, ex.Message);
            }
        }

        /// <summary>
        /// Reads the serial from the current license and asks the server to release it. It then
        /// deletes the local license and returns the server's reply through serialCode.
        /// </summary>
        public void AutiRegister(out string serialCode)
        {
            try
            {
                var licenser = SWAuthLicenseUtility.GetLicenser();
                // A null licenser becomes LicenseNotFound so that the catch below can try the
                // old-license conversion.
                if (licenser == null) { throw new SWAuthException(SWAuthExceptionFlag.LicenseNotFound, ""); }

                serialCode = licenser.GetSerialCode();
                SWAuthClientValidatorFactory.DefaultValidator.VerifySerialCode(serialCode);
                string machineCode = SWAuthMachineCodeUtility.GetMachineCode();

                string authResponseString;
                GetAntiRegisterResponse(
                    SWAuthRequestUtility.Build(
                        GetCheckCode(),
                        serialCode,
                        machineCode,
                        "",
                        SWAuthRequestVersion.One),
                    out authResponseString);

                SWAuthLicenseUtility.DeleteLicense();
                // From here on serialCode carries the server's response text, not the serial read
                // from the license.
                serialCode = authResponseString;

                // Clears the shared license type so the process no longer reports the released
                // license.
                SWAuthClientContent.LicenseType = SWAuthLicenseType.Unknow;
            }
            catch (SWAuthException ex)
            {
                if (SWAuthExceptionFlag.LicenseNotFound == ex.ExceptionFlag
                    && SWAuthClientContent.AuthClientSetting.IsCompatibledBackward)
                {
                    // The conversion runs inside the catch block, so an exception it throws leaves
                    // this method directly and is not logged. If it succeeds, the method calls
                    // itself to release the converted license.
                    ConvertOriginalLicense();
                    AutiRegister(out serialCode);
                    return;
                }

                LogAuthException(ex);
                throw;
            }
            catch (SWAuthResponseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogUnknowException(ex.Message);
                throw new SWAuthException(SWAuthExceptionFlag.UnknowError, ex.Message);
            }
        }

        /// <summary>
        /// Returns silently on success or throws. On LicenseNotFound it tries the old-license
        /// conversion (when backward compatible) and then the SetPreAuth grant, and calls itself to
        /// verify what it wrote. Example: with compatibility off and PreLicenseType set, it writes
        /// a license from GeneratePreAuthString and verifies it again; with PreLicenseType Unknow
        /// it rethrows the original exception.
        /// </summary>
        public void VerifyRegisterOffline()
        {
            try
            {
                SWAuthLicenseUtility.VerifyLicense();
            }
            catch (SWAuthException ex)
            {
                switch (ex.ExceptionFlag)
                {
                    case SWAuthExceptionFlag.LicenseNotFound:

                        if (SWAuthClientContent.AuthClientSetting.IsCompatibledBackward)
                        {
                            try
                            {
                                ConvertOriginalLicense();
                            }
                            catch (SWAuthException exx)
                            {
                                // A conversion that finds no old file falls back to the preset
                                // grant. Any other conversion failure, or a missing preset,
                                // propagates.
                                if (SWAuthExceptionFlag.LicenseNotFound == exx.ExceptionFlag
                                    && SWAuthLicenseType.Unknow != SWAuthClientContent.PreLicenseType)
                                {
                                    SWAuthLicenseUtility.GenerateLicense(GeneratePreAuthString(), 1);
                                }
                                else { throw; }
                            }

                            // Verifies again whatever was just written, either the converted
                            // license or the preset one.
                            VerifyRegisterOffline();
                        }
                        else
                        {
                            if (SWAuthLicenseType.Unknow != SWAuthClientContent.PreLicenseType)
                            {
                                SWAuthLicenseUtility.GenerateLicense(GeneratePreAuthString(), 1);
                                VerifyRegisterOffline();
                            }
                            else { throw; }
                        }

                        break;
                    case SWAuthExceptionFlag.LicenseOriginal:

                        if (SWAuthClientContent.AuthClientSetting.IsCompatibledBackward)
                        {
                            // The old-format license is accepted or rejected by the subclass
                            // check. The base version does nothing, so here it passes.
                            VerifyOriginalLicense();
                        }
                        else { throw; }

                        break;
                    default:
                        throw;
                }
            }
        }

        /// <summary>
        /// 转换初始授权
        /// </summary>
        protected virtual void ConvertOriginalLicense()
        {
            // Default for products without an old license format. It reports LicenseNotFound so
            // that callers fall through to the preset grant or rethrow.
            throw new SWAuthException(SWAuthExceptionFlag.LicenseNotFound, "");
        }

        /// <summary>
        /// 校验初始授权
        /// </summary>
        protected virtual void VerifyOriginalLicense() { }

        /// <summary>
        /// 生成预授权信息
        /// </summary>
        /// <returns></returns>
        protected virtual string GeneratePreAuthString()
        {
            // The type is padded to two digits and the parameter to three. For example, type 2
            // with parameter 30 gives "02" and "030", and the result reads "02|serial|030".
            string licenseType = ((int)SWAuthClientContent.PreLicenseType).ToString("00");
            string licenseParam = SWAuthClientContent.PreLicenseParam.ToString("000");
            // The serial joins a marker ("01" only for type "01", otherwise "02"), software code,
            // version code, type, the current time as yyMMddhhmm (hh is the 12-hour hour), the
            // parameter and eight zeros. With two-character codes the parameter starts at offset
            // 18.
            string licenseSerialCode = GeneratePreAuthSerialCode(licenseType, licenseParam);
            return string.Format("{0}|{1}|{2}", licenseType, licenseSerialCode, licenseParam);
        }

        /// <summary>
        /// 生成签名序列
        /// </summary>
        /// <param name="authTypeCode"></param>
        /// <param name="serialParam"></param>
        /// <returns></returns>
        protected virtual string GeneratePreAuthSerialCode(string authTypeCode, string serialParam)
        {
            // 兼容之前的预设推广授权
            return string.Format("{0}{1}{2}{3}{4}{5}{6}",
                authTypeCode == "01" ? "01" : "02", // 授权码版本
                SWAuthClientContent.SoftwareCode,
                SWAuthClientContent.SoftwareVersionCode,
                authTypeCode,
                DateTime.Now.ToString("yyMMddhhmm"),
                serialParam,
                "00000000");
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// 记录未知异常
        /// </summary>
        /// <param name="message"></param>
        private static void LogUnknowException(string message)
        {
            // Wraps a plain message so that unknown failures use the same log path as auth
            // exceptions.
            LogAuthException(new SWAuthException(SWAuthExceptionFlag.UnknowError, message));
        }

        /// <summary>
        /// 记录授权客户端异常
        /// </summary>
        /// <param name="exception"></param>
        private static void LogAuthException(SWAuthException exception)
        {
            // Filtered exceptions are dropped without an upload.
            if (SWAuthLogFilter.IsFilter(exception)) { return; }

            try
            {
                // Each field is appended with its length so that the receiver can split them:
                // software code, version code, flag name, then message and stack trace. The bytes
                // are read back as UTF-8 text for the upload.
                var logBuilder = new SWBytesBuilder();
                logBuilder.AppendWithLength(SWAuthClientContent.SoftwareCode);
                logBuilder.AppendWithLength(SWAuthClientContent.SoftwareVersionCode);
                logBuilder.AppendWithLength(exception.ExceptionFlag.ToString());
                logBuilder.AppendWithLength(exception.Message + exception.StackTrace);

                UploadLog(SWBytesConverter.ToString(logBuilder.ToBytes(), SWStringEncodingType.Utf8));
            }
            catch (Exception ex)
            {
                // A failed upload throws UnknowError from here. Because logging runs before the
                // rethrow, callers then see this exception instead of the one being logged.
                throw new SWAuthException(SWAuthExceptionFlag.UnknowError, ex.Message);
            }
        }

        private static void UploadLog(string authLogString)
        {
            ExecuteMethod("Log", authLogString);
        }

        private static string GetCheckCode()
        {
            // Passing null makes methodParams null, which Invoke accepts for a method without
            // parameters. Each request asks the server for its own check code.
            return (string)ExecuteMethod("GenerateCheckCode", null);
        }

        private static void GetRegisterResponse(string authRequestString, out string authResponseParams)
        {
            // Any flag other than RegisterSuccessful is raised as SWAuthResponseException with the
            // parsed parameters, and the public methods rethrow it without logging.
            var responseFlag = SWAuthResponseUtility.Parse((string)ExecuteMethod("Register", authRequestString), out authResponseParams);
            if (SWAuthResponseFlag.RegisterSuccessful != responseFlag)
            {
                throw new SWAuthResponseException(responseFlag, authResponseParams);
            }
        }

        private static void GetAntiRegisterResponse(string authRequestString, out string authResponseParams)
        {
            // Same as registration but requires AntiRegisterSuccessful.
            var responseFlag = SWAuthResponseUtility.Parse((string)ExecuteMethod("AntiRegister", authRequestString), out authResponseParams);
            if (SWAuthResponseFlag.AntiRegisterSuccessful != responseFlag)
            {
                throw new SWAuthResponseException(responseFlag, authResponseParams);
            }
        }

        /// <summary>
        /// 客户端函数调用
        /// </summary>
        /// <param name="methodName"></param>
        /// <param name="methodParams"></param>
        /// <returns></returns>
        private static object ExecuteMethod(string methodName, params object[] methodParams)
        {
            try
            {
                return ExecuteMethod<SWAuthService.ISWSoftwareAuthService>(methodName, methodParams);
            }
            catch (Exception ex)
            {
                try
                {
                    // Invoke wraps service errors, so the inner exception is rethrown to match on
                    // its real type. A null inner exception raises NullReferenceException, which
                    // lands in the last branch. EndpointNotFoundException must stay above
                    // CommunicationException, its base type.
                    throw ex.InnerException;
                }
                catch (TimeoutException timeEx)
                {
                    throw new SWAuthException(SWAuthExceptionFlag.ServerTimeOutError, timeEx.Message);
                }
                catch (EndpointNotFoundException epNotFoundEx)
                {
                    throw new SWAuthException(SWAuthExceptionFlag.ServerConnectionError, epNotFoundEx.Message);
                }
                catch (CommunicationException commEx)
                {
                    throw new SWAuthException(SWAuthExceptionFlag.ServerError, commEx.Message);
                }
                catch (Exception innerEx)
                {
                    throw new SWAuthException(SWAuthExceptionFlag.ServerConnectionError, innerEx.Message);
                }
            }
        }

        /// <summary>
        /// 调用客户端函数
        /// </summary>
        /// <typeparam name="TService"></typeparam>
        /// <param name="methodName"></param>
        /// <param name="methodParams"></param>
        /// <returns></returns>
        private static object ExecuteMethod<TService>(string methodName, params object[] methodParams)
        {
            // The Uri, binding and factory are built again on each call from the current shared
            // settings, so changed settings take effect on the next call.
            Uri serviceUri = new Uri(SWAuthClientContent.AuthClientSetting.AuthServiceAddress);

            BasicHttpBinding httpBinding = new BasicHttpBinding
            {
                ReceiveTimeout = SWAuthClientContent.AuthClientSetting.RecivedTimeOut,
                SendTimeout = SWAuthClientContent.AuthClientSetting.SendTimeOut,
                Security =
                {
                    Mode = serviceUri.Scheme == Uri.UriSchemeHttps
                        ? BasicHttpSecurityMode.Transport
                        : BasicHttpSecurityMode.None
                }
            };

            EndpointAddress address = new EndpointAddress(serviceUri);

            using (var channelFactory = new ChannelFactory<TService>(httpBinding, address))
            {
                var serviceChannel = channelFactory.CreateChannel();
                using (serviceChannel as IDisposable)
                {
                    try
                    {
                        // Finds the service method by name on the interface; methodParams must
                        // match its parameters in count and type.
                        return typeof(TService).GetMethod(methodName).Invoke(serviceChannel, methodParams);
                    }
                    finally
                    {
                        var communicationChannel = serviceChannel as ICommunicationObject;
                        if (communicationChannel != null)
                        {
                            // Abort closes the channel at once, whether or not the call faulted,
                            // before the using block disposes it.
                            communicationChannel.Abort();
                        }
                    }
                }
            }
        }

        #endregion

        #region 离线授权

        /// <summary>
        /// 获取离线激活机器码
        /// </summary>
        /// <returns></returns>
        public string GetOfflineMachineCode()
        {
            try
            {
                // Failures are logged and rethrown the same way as in Register.
                return SWAuthMachineCodeUtility.GetOfflineMachineCode();
            }
            catch (SWAuthException ex)
            {
                LogAuthException(ex);
                throw;
            }
            catch (Exception ex)
            {
                LogUnknowException(ex.Message + ex.StackTrace);
                throw new SWAuthException(SWAuthExceptionFlag.UnknowError, ex.Message);
            }
        }

        /// <summary>
        /// 离线激活
        /// </summary>
        /// <param name="registerString"></param>
        public void RegisterOffline(string registerString)
        {
            try
            {
                // Parses the activation string and checks its serial and its machine code. It then
                // test-writes the license location and stores the parsed data as the license, with
                // no network call.
                var authInfo = SWAuthOfflineUtility.Parse(registerString);
                SWAuthClientValidatorFactory.DefaultValidator.VerifySerialCode(authInfo.SerialCode);
                SWAuthMachineCodeUtility.VerifyOfflineMachineCode(authInfo.MachineCode);

                SWAuthLicenseUtility.TestWriteLicense();
                SWAuthLicenseUtility.GenerateLicense(authInfo.ToLicense(), 1);
            }
            catch (SWAuthException ex)
            {
                LogAuthException(ex);
                throw;
            }
            catch (SWAuthResponseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogUnknowException(ex.Message + ex.StackTrace);
                throw new SWAuthException(SWAuthExceptionFlag.UnknowError, ex.Message);
            }
        }

        #endregion
    }
}
