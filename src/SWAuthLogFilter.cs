/*
 * Decides whether an auth exception is filtered. Null counts as filtered, and so does every flag
 * except MachineCodeCannotAccess, MachineCodeAccessError and UnknowError.
 */
using System;
using System.Collections.Generic;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	internal class SWAuthLogFilter
	{
		private static readonly IList<SWAuthExceptionFlag> UnfilteredList;
		static SWAuthLogFilter()
		{
			UnfilteredList = new List<SWAuthExceptionFlag> {
				SWAuthExceptionFlag.MachineCodeCannotAccess,
				SWAuthExceptionFlag.MachineCodeAccessError,
				SWAuthExceptionFlag.UnknowError
			};
		}

		public static bool IsFilter(SWAuthException exception)
		{
			return exception == null || !UnfilteredList.Contains(exception.ExceptionFlag);
		}
	}
}
