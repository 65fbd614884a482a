using System;
using System.Text;

namespace SWCoreSharp.SWCommon
{
	/// <summary>
	/// 字节序列读取器：按 <see cref="SWBytesBuilder"/> 的写入顺序读回各值
	/// </summary>
	public class SWBytesReader
	{
		#region 成员

		private readonly byte[] _bytes;
		private int _position;

		#endregion

		#region Constructors

		public SWBytesReader(byte[] bytes)
		{
			_bytes = bytes;
		}

		#endregion

		#region 读取

		/// <summary>
		/// 读取 32 位整数
		/// </summary>
		public int ReadInt32()
		{
			return BitConverter.ToInt32(Read(4), 0);
		}

		/// <summary>
		/// 读取时间
		/// </summary>
		public DateTime ReadDateTime()
		{
			return DateTime.FromBinary(BitConverter.ToInt64(Read(8), 0));
		}

		/// <summary>
		/// 读取带长度前缀的 UTF-8 字符串
		/// </summary>
		public string ReadStringByLength()
		{
			return Encoding.UTF8.GetString(ReadBytesByLength());
		}

		/// <summary>
		/// 读取带长度前缀的字节数组
		/// </summary>
		public byte[] ReadBytesByLength()
		{
			return Read(ReadInt32());
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// 读取指定数量的字节；数据不足时抛出异常
		/// </summary>
		private byte[] Read(int count)
		{
			byte[] result = new byte[count];
			Array.Copy(_bytes, _position, result, 0, count);
			_position += count;
			return result;
		}

		#endregion
	}
}
