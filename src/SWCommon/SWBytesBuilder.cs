using System;
using System.IO;
using System.Text;

namespace SWCoreSharp.SWCommon
{
	/// <summary>
	/// 字节序列构造器：按顺序写入整数、时间与带长度前缀的字符串和字节数组，由 <see cref="SWBytesReader"/> 按同一顺序读回
	/// </summary>
	public class SWBytesBuilder
	{
		#region 成员

		private readonly MemoryStream _stream = new MemoryStream();

		#endregion

		#region 写入

		/// <summary>
		/// 写入 32 位整数（小端序，4 字节）
		/// </summary>
		public void Append(int value)
		{
			Append(BitConverter.GetBytes(value));
		}

		/// <summary>
		/// 写入时间（<see cref="DateTime.ToBinary"/>，8 字节，保留时间种类）
		/// </summary>
		public void Append(DateTime value)
		{
			Append(BitConverter.GetBytes(value.ToBinary()));
		}

		/// <summary>
		/// 写入 UTF-8 字符串，前缀为其字节长度
		/// </summary>
		public void AppendWithLength(string value)
		{
			AppendWithLength(Encoding.UTF8.GetBytes(value));
		}

		/// <summary>
		/// 写入字节数组，前缀为其长度
		/// </summary>
		public void AppendWithLength(byte[] value)
		{
			Append(value.Length);
			Append(value);
		}

		/// <summary>
		/// 获取已写入的全部字节
		/// </summary>
		public byte[] ToBytes()
		{
			return _stream.ToArray();
		}

		#endregion

		#region Private Methods

		private void Append(byte[] bytes)
		{
			_stream.Write(bytes, 0, bytes.Length);
		}

		#endregion
	}
}
