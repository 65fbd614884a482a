using System.Security.Cryptography;
using System.Text;

namespace SWCoreSharp.SWSecurity
{
	/// <summary>
	/// MD5 摘要
	/// </summary>
	public static class SWMd5SecurityUtility
	{
		/// <summary>
		/// 字符串（UTF-8）的 MD5 摘要，32 位大写十六进制
		/// </summary>
		public static string Encrypt32(string value)
		{
			using (MD5 md5 = MD5.Create())
			{
				StringBuilder result = new StringBuilder();
				foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(value)))
				{
					result.Append(b.ToString("X2"));
				}
				return result.ToString();
			}
		}
	}
}
