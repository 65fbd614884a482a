/*
 * Reads, writes and deletes single values under a subkey of a registry hive. Each call opens the
 * hive's default view afresh and disposes the subkey it opened.
 */
using Microsoft.Win32;

namespace SWCoreSharp.SWCommon
{
	/// <summary>
	/// 注册表读写
	/// </summary>
	public static class SWRegistryUtility
	{
		/// <summary>
		/// 读取注册表值，未存储时返回 null
		/// </summary>
		public static object Read(SWRegistryRoot root, string path, string name)
		{
			using (RegistryKey key = OpenRoot(root).OpenSubKey(path))
			{
				// A missing subkey and a missing value both give null.
				return key == null ? null : key.GetValue(name);
			}
		}

		/// <summary>
		/// 写入注册表值，路径不存在时创建
		/// </summary>
		public static void Write(SWRegistryRoot root, string path, string name, object value)
		{
			using (RegistryKey key = OpenRoot(root).CreateSubKey(path))
			{
				key.SetValue(name, value);
			}
		}

		/// <summary>
		/// 删除注册表值，不存在时不做任何事
		/// </summary>
		public static void Delete(SWRegistryRoot root, string path, string name)
		{
			using (RegistryKey key = OpenRoot(root).OpenSubKey(path, true))
			{
				if (key != null)
					key.DeleteValue(name, false);
			}
		}

		private static RegistryKey OpenRoot(SWRegistryRoot root)
		{
			// SWRegistryRoot members take their values from RegistryHive, so the cast maps them
			// one to one.
			return RegistryKey.OpenBaseKey((RegistryHive)root, RegistryView.Default);
		}
	}
}
