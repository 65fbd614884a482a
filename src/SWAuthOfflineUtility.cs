/*
 * Decodes a 20-character offline serial code that starts with '1' into an SWAuthOfflineInfo; every
 * failure ends in an SWAuthException.
 */
using System;

using SWCoreSharp.SWConverter.RadixConverters;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	internal static class SWAuthOfflineUtility
	{
		public static SWAuthOfflineInfo Parse(string value)
		{
			if (string.IsNullOrEmpty(value))
				throw new SWAuthException(SWAuthExceptionFlag.SerialCodeEmptyError, "");

			try {
				// Only header '1' is decoded; any other first character falls through to
				// SerialCodeError.
				if (value.Substring(0, 1) == "1") {
					if (value.Length != 20)
						throw new SWAuthException(SWAuthExceptionFlag.SerialCodeLengthError, "20");

					// Characters 1–2 and 18–19 are converted via RadixNumber to an integer offset,
					// and RadixNumber.Sub removes that offset from each of the 15 middle
					// characters.
					int code = int.Parse(RadixNumber.Convert(value.Substring(1, 2) + value.Substring(18, 2), 36, 10));
					char[] scs = value.Substring(3, 15).ToCharArray();
					for (int i = 0; i < scs.Length; i++) {
						scs[i] = RadixNumber.Sub(scs[i], code, 36);
					}
					char[] machineCodes = new char[10];
					char[] authParams = new char[5];
					// The 15 characters come in groups of three, each holding two machine-code
					// characters followed by one parameter character, which gives 10 and 5 in
					// total.
					for (int i = 0; i < 5; i++) {
						machineCodes[i * 2] = scs[i * 3];
						machineCodes[i * 2 + 1] = scs[i * 3 + 1];
						authParams[i] = scs[i * 3 + 2];
					}
					string machineCode36 = new string(machineCodes);
					string authParam36 = new string(authParams);

					string machineCode = RadixNumber.Convert(machineCode36, 36, 16).PadLeft(12, '0');
					// The result is padded to 8 digits and split into 1 type digit (left-padded to
					// 2), 2 software digits, 2 version digits and the remaining parameter digits.
					string authCode = RadixNumber.Convert(authParam36, 36, 10).PadLeft(8, '0');
					return new SWAuthOfflineInfo {
						MachineCode = machineCode,
						AuthTypeCode = authCode.Substring(0, 1).PadLeft(2, '0'),
						SoftwareCode = authCode.Substring(1, 2),
						SoftwareVersionCode = authCode.Substring(3, 2),
						AuthParam = authCode.Substring(5)
					};
				}
			} catch (Exception) {
				// Every exception in the try block becomes SerialCodeError, including the
				// SerialCodeLengthError thrown inside it.
				throw new SWAuthException(SWAuthExceptionFlag.SerialCodeError, "");
			}

			throw new SWAuthException(SWAuthExceptionFlag.SerialCodeError, "");
		}
	}
}
