/*
 * Product client that also moves the license folder. After the base has stored the settings, the
 * constructor points their AuthFolder at the common documents folder and replaces any folder the
 * caller set.
 */
using System;
using SWCoreSharp.SWCommon;
using SWCoreSharp.SWConverter;
using SWCoreSharp.SWInterop;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	/// <summary>
	/// 5.0系列客户端授权管理套件
	/// </summary>
	public class SWAuthClientEasiNet5 : SWAuthClientBase
	{
		#region AuthSoftwareInfo

		/// <summary>
		/// 系统授权名称
		/// </summary>
		private const string AuthSoftwareName = "EasiNet5";

		/// <summary>
		/// 系统授权识别码
		/// </summary>
		private const string AuthSoftwareCode = "25";

		#endregion

		#region Properties

		public override bool IsSupportHardwareBinding
		{
			get { return false; }
		}
        public override bool IsSupportAntiRegister
        {
            get { return false; }
        }

		#endregion

		#region Constructors

        /// <summary>
        /// Goes through the second constructor with a new setting object so that the folder change
        /// applies here as well.
        /// </summary>
        public SWAuthClientEasiNet5(string softwareVersionCode)
			: this(softwareVersionCode, new SWAuthClientSetting())
		{

		}

        public SWAuthClientEasiNet5(string softwareVersionCode, SWAuthClientSetting authClientSetting)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName, authClientSetting)
		{
			// 修正授权路径
			authClientSetting.AuthFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
		}

        /// <summary>
        /// Reports no binding without any device access.
        /// </summary>
        public override bool VerifyHardwareBinding()
        {
            return false;
        }

		#endregion
	}
}
