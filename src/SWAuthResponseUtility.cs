/*
 * Decrypts a response string with SWAuthKey.Key, then reads an Int32 flag and a length-prefixed
 * parameter string; the integer is cast to SWAuthResponseFlag as is.
 */
namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	internal class SWAuthResponseUtility
	{
		public static SWAuthResponseFlag Parse(string valueToParse, out string responseParams)
		{
			SWCommon.SWBytesReader reader = new SWCommon.SWBytesReader(SWSecurity.SWDesSecurityUtility.Descrypt(SWConverter.SWStringConverter.ToBytes(valueToParse, SWConverter.SWStringEncodingType.Utf8), SWAuthKey.Key, true, true));
			int response = reader.ReadInt32();
			responseParams = reader.ReadStringByLength();
			return (SWAuthResponseFlag)response;
		}
	}
}
