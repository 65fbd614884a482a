/*
 * Lists the machine's non-loopback MAC addresses and passes touch-frame checks and the touch
 * callback straight to SWTouchInterop's native entry points. The callback is held in a static
 * field from SetTouchCallback until ReleaseTouch, so the delegate stays reachable while native
 * code holds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using SWCoreSharp.SWInterop;

namespace SWCoreSharp.SWCommon
{
	/// <summary>
	/// 本机信息与触摸框设备
	/// </summary>
	public static class SWMachineUtility
	{
		#region 成员

		/// <summary>
		/// 驱动持有的触摸回调，保持其存活
		/// </summary>
		private static Action _touchCallback;

		#endregion

		#region 网卡

		/// <summary>
		/// 获取网卡 MAC 地址（12 位大写十六进制），不含回环网卡
		/// </summary>
		public static IList<string> GetMacAddresses()
		{
			// PhysicalAddress.ToString gives hex digits without separators, so the length filter
			// keeps only six-byte addresses and drops empty ones; order follows
			// GetAllNetworkInterfaces.
			return NetworkInterface.GetAllNetworkInterfaces()
				.Where(adapter => adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback)
				.Select(adapter => adapter.GetPhysicalAddress().ToString())
				.Where(macAddress => macAddress.Length == 12)
				.ToList();
		}

		#endregion

		#region 触摸框

		public static bool VerifyTouch()
		{
			return SWTouchInterop.VerifyTouch();
		}

		public static bool VerifyMCU()
		{
			return SWTouchInterop.VerifyMCU();
		}

		public static bool VerifyMCUByTouch()
		{
			return SWTouchInterop.VerifyMCUByTouch();
		}

		public static bool VerifyMCURegister(string registerCode)
		{
			return SWTouchInterop.VerifyMCURegister(registerCode);
		}

		public static bool VerifyMCURegisterByTouch(string registerCode)
		{
			return SWTouchInterop.VerifyMCURegisterByTouch(registerCode);
		}

		/// <summary>
		/// 设置触摸回调，每次触摸时调用
		/// </summary>
		public static void SetTouchCallback(Action callback)
		{
			// Stored before the native call so the garbage collector cannot collect a delegate the
			// driver will still invoke.
			_touchCallback = callback;
			SWTouchInterop.SetTouchCallback(_touchCallback);
		}

		/// <summary>
		/// 释放触摸回调
		/// </summary>
		public static void ReleaseTouch()
		{
			// The driver lets go first and the reference is dropped after, so the delegate is
			// never collectable while registered.
			SWTouchInterop.ReleaseTouch();
			_touchCallback = null;
		}

		#endregion
	}
}
