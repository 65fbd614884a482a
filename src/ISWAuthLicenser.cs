namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	internal interface ISWAuthLicenser
	{
		/// <summary>
		/// 许可证版本
		/// </summary>
		int Version { get; set; }

		/// <summary>
		/// 授权类型代码
		/// </summary>
		string AuthTypeCode { get; }

		/// <summary>
		/// 许可证授权类型
		/// </summary>
		SWAuthLicenseType LicenseType { get; }

		/// <summary>
		/// 许可证参数
		/// </summary>
		int LicenseParam { get; }

		/// <summary>
		/// 是否试用
		/// </summary>
		bool IsTrial { get; }

		/// <summary>
		/// 许可证是否已改变
		/// </summary>
		bool IsChanged { get; }

		/// <summary>
		/// Used when generating a license, from the serial code and parameter split out of the auth
		/// string.
		/// </summary>
		void InitLicenser(string serialCode, string serialParam);

		/// <summary>
		/// Used when reading a license back, from the data unpacked out of the file or registry.
		/// </summary>
		void InitLicenser(byte[] licenseBytes);

		void VerifyLicense();

		byte[] GetLicenseData();

		string GetSerialCode();
	}
}
