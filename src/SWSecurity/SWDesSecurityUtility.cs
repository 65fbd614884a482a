using System;
using System.Security.Cryptography;
using System.Text;

namespace SWCoreSharp.SWSecurity
{
	/// <summary>
	/// DES 加解密（CBC）。密钥字符串的 UTF-8 字节取前 8 个（不足补零），同时作为密钥与初始向量
	/// </summary>
	public static class SWDesSecurityUtility
	{
		/// <summary>
		/// 加密
		/// </summary>
		/// <param name="data">明文</param>
		/// <param name="key">密钥</param>
		/// <param name="isBase64">密文是否为 Base64 文本（UTF-8 字节）</param>
		/// <param name="isPkcs7">是否按 PKCS7 填充，否则补零</param>
		public static byte[] Encrypt(byte[] data, string key, bool isBase64, bool isPkcs7)
		{
			byte[] result = Transform(data, key, isPkcs7, true);
			return isBase64 ? Encoding.UTF8.GetBytes(Convert.ToBase64String(result)) : result;
		}

		/// <summary>
		/// 解密
		/// </summary>
		/// <param name="data">密文</param>
		/// <param name="key">密钥</param>
		/// <param name="isBase64">密文是否为 Base64 文本（UTF-8 字节）</param>
		/// <param name="isPkcs7">是否按 PKCS7 填充，否则补零（零字节保留在结果中）</param>
		public static byte[] Descrypt(byte[] data, string key, bool isBase64, bool isPkcs7)
		{
			byte[] cipher = isBase64 ? Convert.FromBase64String(Encoding.UTF8.GetString(data)) : data;
			return Transform(cipher, key, isPkcs7, false);
		}

		private static byte[] Transform(byte[] data, string key, bool isPkcs7, bool isEncrypt)
		{
			byte[] keyBytes = new byte[8];
			byte[] keySource = Encoding.UTF8.GetBytes(key);
			Array.Copy(keySource, keyBytes, Math.Min(keySource.Length, keyBytes.Length));

			using (DES des = DES.Create())
			{
				des.Padding = isPkcs7 ? PaddingMode.PKCS7 : PaddingMode.Zeros;
				using (ICryptoTransform transform = isEncrypt ? des.CreateEncryptor(keyBytes, keyBytes) : des.CreateDecryptor(keyBytes, keyBytes))
				{
					return transform.TransformFinalBlock(data, 0, data.Length);
				}
			}
		}
	}
}
