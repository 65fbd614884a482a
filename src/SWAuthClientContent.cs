/*
 * Process-wide static state shared by all client instances: product identity and settings written
 * by the base constructors, the current license fields and the preset grant from SetPreAuth. The
 * static constructor starts in trial mode with Unknow types and zero parameters. The setting
 * getter returns a new default object while none is stored.
 */
namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	/// <summary>
	/// 授权客户端相关数据
	/// </summary>
	static class SWAuthClientContent
	{
		static SWAuthClientContent()
		{
			IsTrial = true;
			LicenseType = SWAuthLicenseType.Unknow;
			LicenseParam = 0;
			SerialCodeParam = string.Empty;
			PreLicenseType = SWAuthLicenseType.Unknow;
			PreLicenseParam = 0;
		}

		public static SWAuthLicenseType LicenseType { get; set; }
		public static int LicenseParam { get; set; }
		public static string SerialCodeParam { get; set; }

		public static SWAuthLicenseType PreLicenseType { get; set; }
		public static int PreLicenseParam { get; set; }

		public static bool IsTrial { get; set; }

		public static string SoftwareName { get; set; }
		public static string SoftwareCode { get; set; }
		public static string SoftwareVersionCode { get; set; }

		private static SWAuthClientSetting _authClientSetting;

		public static SWAuthClientSetting AuthClientSetting
		{
			get
			{
				return _authClientSetting ?? new SWAuthClientSetting();
			}
			set
			{
				_authClientSetting = value;
			}
		}
	}
}
