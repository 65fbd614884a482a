/*
 * Builds a machine code by joining the MAC addresses returned by SWMachineUtility with '|', and
 * checks other codes against it. The online check passes when any address in the given code is
 * present locally. The offline code is the first address plus a two-digit checksum, and the
 * offline check is a substring test against the full local code.
 */
using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	internal class SWAuthMachineCodeUtility
	{
		private const char MacAddressSeparator = '|';

		/// <summary>
		/// 获取机器码
		/// </summary>
		public static string GetMachineCode()
		{
			IList<string> macAddressList;
			try {
                macAddressList = SWCommon.SWMachineUtility.GetMacAddresses();
			} catch (DllNotFoundException) {
				throw new SWAuthException(SWAuthExceptionFlag.MachineCodeCannotAccess, "");
			} catch (InvalidOperationException ex) {
				throw new SWAuthException(SWAuthExceptionFlag.MachineCodeAccessError, ex.Message);
			}

			StringBuilder codeBuild = new StringBuilder();
			foreach (string macAddr in macAddressList) {
				// A separator goes before every address except the first; an empty address list
				// yields an empty string.
				codeBuild.AppendFormat("{0}{1}", codeBuild.Length == 0 ? "" : MacAddressSeparator.ToString(System.Globalization.CultureInfo.InvariantCulture), macAddr);
			}

			return codeBuild.ToString();
		}

		/// <summary>
		/// 校验联网机器码
		/// </summary>
		public static void VerifyMachineCode(string machineCode)
		{
			if (string.IsNullOrEmpty(machineCode))
				throw new SWAuthException(SWAuthExceptionFlag.MachineCodeError, "");

			string localMachineCode = GetMachineCode();
			string[] localMacAddrs = localMachineCode.Split(MacAddressSeparator);
			// Example: a given code "A|B" checked against local "B|C" matches on B and passes.
			if (!machineCode.Split(MacAddressSeparator).Any(macAddr => localMacAddrs.ToList().Contains(macAddr)))
				throw new SWAuthException(SWAuthExceptionFlag.MachineCodeInvalid, "");
		}

		/// <summary>
		/// 获取脱机机器码
		/// </summary>
		public static string GetOfflineMachineCode()
		{
			string machineCode = GetMachineCode();

			string firstMacAddress = machineCode.Contains(MacAddressSeparator) ? machineCode.Substring(0, machineCode.IndexOf(MacAddressSeparator)) : machineCode;

			// Sums the character codes of the address, takes the result modulo 100 and pads it to
			// two digits; characters summing to 1234 give "34".
			string checksum = (firstMacAddress.Aggregate(0, (current, c) => current + c) % 100).ToString("00");

			return firstMacAddress + checksum;
		}

		/// <summary>
		/// 校验脱机机器码
		/// </summary>
		public static void VerifyOfflineMachineCode(string machineCode)
		{
			if (string.IsNullOrEmpty(machineCode))
				throw new SWAuthException(SWAuthExceptionFlag.MachineCodeError, "");

			if (!GetMachineCode().Contains(machineCode))
				throw new SWAuthException(SWAuthExceptionFlag.MachineCodeInvalid, "");
		}
	}
}
