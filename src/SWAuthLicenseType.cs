namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	/// <summary>
	/// 许可证授权类型
	/// </summary>
	public enum SWAuthLicenseType
	{
		/// <summary>
		/// 原始
		/// </summary>
		Origin = 255,

		/// <summary>
		/// 未知
		/// </summary>
		Unknow = 0x00,
		/// <summary>
		/// 永久授权
		/// </summary>
		Permanent = 0x01,
		/// <summary>
		/// 天授权
		/// </summary>
		Daily = 0x02,
		/// <summary>
		/// 次授权
		/// </summary>
		Times = 0x03,
		/// <summary>
		/// 次日授权
		/// </summary>
		TimesDay = 0x04,
		/// <summary>
		/// 官方公测版天数
		/// </summary>
		OfficialDay = 0x07,
	}
}
