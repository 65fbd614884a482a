namespace SWCoreSharp.SWConverter
{
	/// <summary>
	/// 字符串编码类型
	/// </summary>
	public enum SWStringEncodingType
	{
		/// <summary>
		/// UTF-8
		/// </summary>
		Utf8,

		/// <summary>
		/// UTF-16 小端序
		/// </summary>
		Unicode
	}
}
