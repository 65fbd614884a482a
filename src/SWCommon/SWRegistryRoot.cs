using Microsoft.Win32;

namespace SWCoreSharp.SWCommon
{
	/// <summary>
	/// 注册表根键
	/// </summary>
	public enum SWRegistryRoot
	{
		/// <summary>
		/// HKEY_LOCAL_MACHINE
		/// </summary>
		LocalMachine = RegistryHive.LocalMachine
	}
}
