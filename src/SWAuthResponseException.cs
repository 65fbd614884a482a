/*
 * Carries an auth-server response flag and exposes it as a prefixed three-digit error code.
 */
using System;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	public class SWAuthResponseException : Exception
	{
		private const string ErrorCodePrefix = "AS";

		/// <summary>
		/// 授权响应标志
		/// </summary>
		public SWAuthResponseFlag AuthResponse { get; private set; }

		/// <summary>
		/// 错误码
		/// </summary>
		public string ErrorCode
		{
			get
			{
				// Example: InvalidRequest (33) gives "AS033".
				return ErrorCodePrefix + ((int)AuthResponse).ToString("000");
			}
		}

		public SWAuthResponseException(SWAuthResponseFlag authResponse, string message = "")
			: base(message)
		{
			AuthResponse = authResponse;
		}
	}
}
