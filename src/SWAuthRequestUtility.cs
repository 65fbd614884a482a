/*
 * Serializes a request as length-prefixed check code, serial code, machine code and parameters. It
 * encrypts the fields with SWAuthKey.Key, turns the result into a UTF-8 string, and prefixes the
 * two-digit request version.
 */
using System;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	internal class SWAuthRequestUtility
	{
		private const SWAuthRequestVersion DefaultRequestVersion = SWAuthRequestVersion.One;

		public static string Build(SWAuthRequestInfo requestInfo)
		{
			return Build(requestInfo.CheckCode, requestInfo.SerialCode, requestInfo.MachineCode, requestInfo.ParamsCode, requestInfo.Version);
		}

		public static string Build(string checkCode, string serialCode, string machineCode, string paramsCode = "", SWAuthRequestVersion requestVersion = DefaultRequestVersion)
		{
			SWCommon.SWBytesBuilder bytesBuilder = new SWCommon.SWBytesBuilder();
			bytesBuilder.AppendWithLength(checkCode);
			bytesBuilder.AppendWithLength(serialCode);
			bytesBuilder.AppendWithLength(machineCode);
			bytesBuilder.AppendWithLength(paramsCode);
			string requestString = SWConverter.SWBytesConverter.ToString(SWSecurity.SWDesSecurityUtility.Encrypt(bytesBuilder.ToBytes(), SWAuthKey.Key, true, true), SWConverter.SWStringEncodingType.Utf8);
			// Example: version One has value 2, so the request string starts with "02".
			return ((int)requestVersion).ToString("00") + requestString;
		}
	}
}
