/*
 * Product client with hardware binding on and anti-register off that keeps its license in the
 * common documents folder; both constructors end in the one that sets the folder.
 */
using System;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	/// <summary>
	/// 交互白板五代客户端授权管理套件
	/// </summary>
	public class SWAuthClientEasiNoteEdu5 : SWAuthClientBase
	{
		#region AuthSoftwareInfo

		/// <summary>
		/// 系统授权名称
		/// </summary>
		private const string AuthSoftwareName = "EasiNote5";

		/// <summary>
		/// 系统授权识别码
		/// </summary>
		private const string AuthSoftwareCode = "24";

		#endregion

		#region Properties

		public override bool IsSupportHardwareBinding
		{
			get { return true; }
		}
        public override bool IsSupportAntiRegister
        {
            get { return false; }
        }
		#endregion

		#region Constructors

        public SWAuthClientEasiNoteEdu5(string softwareVersionCode)
			: this(softwareVersionCode, new SWAuthClientSetting())
		{

		}

        public SWAuthClientEasiNoteEdu5(string softwareVersionCode, SWAuthClientSetting authClientSetting)
			: base(AuthSoftwareCode, softwareVersionCode, AuthSoftwareName, authClientSetting)
		{
            // Replaces whatever folder the caller gave, on the object the base has already stored;
            // a null argument fails here.
            authClientSetting.AuthFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
		}

		#endregion
	}
}
