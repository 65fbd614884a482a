/*
 * Holds the key string used to encrypt auth requests and decrypt auth responses.
 */
namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	internal class SWAuthKey
	{
		public const string Key = "AUTH_KEY";
	}
}
