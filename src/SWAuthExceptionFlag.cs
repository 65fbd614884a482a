namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	/// <summary>
	/// Members without a value count on from the previous one: the serial errors are 0-4, the
	/// server errors 5-7 and the machine code errors 8-11. 12 is unused. After 406, the write
	/// errors run on to 407-410. Adding a member above an implicit one shifts every later value, so
	/// append new flags or give them explicit numbers.
	/// </summary>
	public enum SWAuthExceptionFlag
	{
		/// <summary>
		/// 序列号为空错误
		/// </summary>
		SerialCodeEmptyError,
		/// <summary>
		/// 序列号长度错误
		/// </summary>
		SerialCodeLengthError,
		/// <summary>
		/// 序列号软件代码错误
		/// </summary>
		SerialCodeSoftwareError,
		/// <summary>
		/// 序列号版本代码错误
		/// </summary>
		SerialCodeVersionError,
		/// <summary>
		/// 序列号错误
		/// </summary>
		SerialCodeError,

		/// <summary>
		/// 服务器连接超时错误
		/// </summary>
		ServerTimeOutError,
		/// <summary>
		/// 服务器连接错误
		/// </summary>
		ServerConnectionError,
		/// <summary>
		/// 服务器错误
		/// </summary>
		ServerError,

		/// <summary>
		/// 机器码无法访问
		/// </summary>
		MachineCodeCannotAccess,
		/// <summary>
		/// 机器码访问错误
		/// </summary>
		MachineCodeAccessError,
		/// <summary>
		/// 机器码错误
		/// </summary>
		MachineCodeError,
		/// <summary>
		/// 无效的机器码
		/// </summary>
		MachineCodeInvalid,

		/// <summary>
		/// 许可证读取错误
		/// </summary>
		LicenseReadError = 13,
		/// <summary>
		/// 未找到许可证
		/// </summary>
		LicenseNotFound = 14,
		/// <summary>
		/// 许可证版本错误
		/// </summary>
		LicenseVersionError = 15,
		/// <summary>
		/// 许可证软件错误
		/// </summary>
		LicenseSoftwareError = 16,
		/// <summary>
		/// 许可证软件版本错误
		/// </summary>
		LicenseSoftwareVersionError = 17,
		/// <summary>
		/// 许可证试用天过期错误
		/// </summary>
		LicenseTrialDayExpired = 18,
		/// <summary>
		/// 许可证试用次数过期错误
		/// </summary>
		LicenseTrialTimesExpired = 19,
		/// <summary>
		/// 许可证试用次数天过期错误
		/// </summary>
		LicenseTrialTimesDayExpired = 20,
		/// <summary>
		/// 无效的许可证
		/// </summary>
		LicenseInvalid = 21,
		/// <summary>
		/// 原始许可证异常
		/// </summary>
		LicenseOriginal = 22,
		/// <summary>
		/// 许可证授权服务状态异常
		/// </summary>
		LicenseOverdue = 23,

		/// <summary>
		/// 不支持反注册
		/// </summary>
		NotSupportAutiRegister = 24,
		/// <summary>
		/// 所需的授权依赖文件不存在
		/// </summary>
		DependentFileNoFound = 25,

		/// <summary>
		/// 未知错误
		/// </summary>
		UnknowError = 26,

		/// <summary>
		/// 许可证写入时的系统问题
		/// </summary>
		LicenseWriteError = 400,
		/// <summary>
		/// 许可证写入到文件目录异常
		/// </summary>
		LicenseWriteDirectoryError = 401,
		/// <summary>
		/// 许可证写入到文件异常
		/// </summary>
		LicenseWriteFileError = 402,
		/// <summary>
		/// 许可证写入到文件目录时指定的路径拒绝访问
		/// </summary>
		LicenseWritingUnauthorizedAccess = 403,
		/// <summary>
		/// 许可证写入到文件目录时指定的路径的文件名太长
		/// </summary>
		LicenseWritingPathTooLong = 404,
		/// <summary>
		/// 许可证写入到文件目录时指定的路径无效
		/// </summary>
		LicenseWritingDirectoryNotFound = 405,
		/// <summary>
		/// 许可证写入到文件目录时指定的路径中存在 UNC 格式的无效路径
		/// </summary>
		LicenseWritingUncPathError = 406,
		/// <summary>
		/// 许可证写入到文件目录时指定的路径是非法格式
		/// </summary>
		LicenseWritingNotSupported,
		/// <summary>
		/// 许可证写入到文件目录时CanWrite属性是false
		/// </summary>
		LicenseWritingStreamCannotWrite,
		/// <summary>
		/// 许可证写入到文件时，所调用方没有所需的权限
		/// </summary>
		LicenseWriteFileSecurity,
		/// <summary>
		/// 许可证写入到文件时，文件正在因使用而被占用
		/// </summary>
		LicenseWriteFileIOException,
	}
}
