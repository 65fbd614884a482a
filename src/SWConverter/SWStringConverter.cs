/*
 * Maps the two SWStringEncodingType values to Encoding.UTF8 and Encoding.Unicode and encodes
 * strings with them.
 */
using System;
using System.Text;

namespace SWCoreSharp.SWConverter
{
	/// <summary>
	/// 字符串转换
	/// </summary>
	public static class SWStringConverter
	{
		/// <summary>
		/// 按指定编码将字符串转为字节数组
		/// </summary>
		public static byte[] ToBytes(string value, SWStringEncodingType encodingType)
		{
			return GetEncoding(encodingType).GetBytes(value);
		}

		/// <summary>
		/// 获取编码类型对应的编码
		/// </summary>
		internal static Encoding GetEncoding(SWStringEncodingType encodingType)
		{
			switch (encodingType)
			{
				case SWStringEncodingType.Utf8:
					return Encoding.UTF8;
				case SWStringEncodingType.Unicode:
					return Encoding.Unicode;
				default:
					// Any other value, such as an integer cast to the enum, throws
					// ArgumentOutOfRangeException naming the parameter.
					throw new ArgumentOutOfRangeException("encodingType");
			}
		}
	}
}
