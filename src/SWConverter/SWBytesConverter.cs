/*
 * Decodes a byte array into a string, using the Encoding that SWStringConverter.GetEncoding
 * returns for the chosen type.
 */
namespace SWCoreSharp.SWConverter
{
	/// <summary>
	/// 字节数组转换
	/// </summary>
	public static class SWBytesConverter
	{
		/// <summary>
		/// 按指定编码将字节数组转为字符串
		/// </summary>
		public static string ToString(byte[] value, SWStringEncodingType encodingType)
		{
			// Neither argument is checked here; both are handed straight to the lookup and the
			// decode.
			return SWStringConverter.GetEncoding(encodingType).GetString(value);
		}
	}
}
