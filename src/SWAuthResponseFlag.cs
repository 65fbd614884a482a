namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	/// <summary>
	/// Implicit members count on from the last explicit value: 33-39, 40, 112-114 and 128-130. The
	/// server's integer is cast straight to this enum, so values must not shift.
	/// </summary>
	public enum SWAuthResponseFlag
	{
		/// <summary>
		/// 无效的请求
		/// </summary>
		InvalidRequest = 33,

		/// <summary>
		/// 无效的核验码
		/// </summary>
		InvalidCheckCode,


		/// <summary>
		/// 机器码错误
		/// </summary>
		MachineCodeError,

		/// <summary>
		/// 无效的机器码
		/// </summary>
		InvalidMachineCode,

		/// <summary>
		/// 服务器的序列号错误
		/// </summary>
		SerialCodeError,

		/// <summary>
		/// 无效的序列号
		/// </summary>
		InvalidSerialCode,

		/// <summary>
		/// 序列号已过期
		/// </summary>
		OverdueSerialCode,

		/// <summary>
		/// 数据库异常
		/// </summary>
		DatabaseException = 40,


		/// <summary>
		/// 注册失败
		/// </summary>
		RegisterFailed = 112,

		/// <summary>
		/// 验证注册失败
		/// </summary>
		VerifyRegisterFailed,

		/// <summary>
		/// 反注册失败
		/// </summary>
		AntiRegisterFailed,
		
		/// <summary>
		/// 注册成功
		/// </summary>
		RegisterSuccessful = 128,

		/// <summary>
		/// 验证注册成功
		/// </summary>
		VerifyRegisterSuccessful,

		/// <summary>
		/// 反注册成功
		/// </summary>
		AntiRegisterSuccessful
	}
}
