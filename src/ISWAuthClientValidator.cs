/*
 * Declares the single check a validator runs on a serial code.
 */
namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	internal interface ISWAuthClientValidator
	{
		void VerifySerialCode(string serialCode);
	}
}
