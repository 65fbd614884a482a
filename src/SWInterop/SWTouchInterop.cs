using System;
using System.Runtime.InteropServices;

namespace SWCoreSharp.SWInterop
{
	/// <summary>
	/// 触摸框驱动库的入口声明
	/// </summary>
	public static class SWTouchInterop
	{
		/// <summary>
		/// 触摸框驱动库名称（Linux 下为 libSWTouch.so）
		/// </summary>
		public const string TouchLibrary = "SWTouch";

		/// <summary>
		/// 是否连接了触摸框
		/// </summary>
		[DllImport(TouchLibrary)]
		public static extern bool VerifyTouch();

		/// <summary>
		/// 校验触摸框 MCU
		/// </summary>
		[DllImport(TouchLibrary)]
		public static extern bool VerifyMCU();

		/// <summary>
		/// 经由触摸通道校验触摸框 MCU
		/// </summary>
		[DllImport(TouchLibrary)]
		public static extern bool VerifyMCUByTouch();

		/// <summary>
		/// 校验 MCU 中的注册码
		/// </summary>
		[DllImport(TouchLibrary)]
		public static extern bool VerifyMCURegister(string registerCode);

		/// <summary>
		/// 经由触摸通道校验 MCU 中的注册码
		/// </summary>
		[DllImport(TouchLibrary)]
		public static extern bool VerifyMCURegisterByTouch(string registerCode);

		/// <summary>
		/// 设置触摸回调，由驱动在其自身线程上调用；调用方须在驱动持有期间保持委托存活
		/// </summary>
		[DllImport(TouchLibrary)]
		public static extern void SetTouchCallback(Action callback);

		/// <summary>
		/// 释放触摸回调
		/// </summary>
		[DllImport(TouchLibrary)]
		public static extern void ReleaseTouch();
	}
}
