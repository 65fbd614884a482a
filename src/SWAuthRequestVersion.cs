/*
 * Values are written as the two-digit prefix of each request string.
 */
namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	internal enum SWAuthRequestVersion
	{
		Zero = 0,

		Zero2 = 1,

		One = 2
	}
}
