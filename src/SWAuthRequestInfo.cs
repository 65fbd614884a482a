namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	/// <summary>
	/// SWAuthRequestUtility.Build packs these fields as check, serial, machine and params codes.
	/// </summary>
	internal class SWAuthRequestInfo
	{
		/// <summary>
		/// 请求版本
		/// </summary>
		public SWAuthRequestVersion Version { get; set; }

		/// <summary>
		/// 核验码
		/// </summary>
		public string CheckCode { get; set; }

		/// <summary>
		/// 序列号
		/// </summary>
		public string SerialCode { get; set; }

		/// <summary>
		/// 机器码
		/// </summary>
		public string MachineCode { get; set; }

		/// <summary>
		/// 授权参数
		/// </summary>
		public string ParamsCode { get; set; }
	}
}
