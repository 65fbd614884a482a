/*
 * Builds one licence client from the SWAUTH_SERVICE address (or a local default) and a relative
 * licence folder. It then runs four licence operations in order and prints each one's result.
 * Every step goes through Run, so a step that throws one of the library's exceptions prints its
 * codes and the next step still runs.
 */
using System;
using SWCoreSharp.SWAuthorization.SWAuthClients;

namespace SWCoreSharp.SWAuthorization.SWAuthClientExample
{
	/// <summary>
	/// How a host program uses the licence client. Usage: SWAuthClientExample.exe SERIALCODE, with the
	/// registration service at SWAUTH_SERVICE (default http://127.0.0.1:8733).
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			var client = new SWAuthClientEasiNote("30", new SWAuthClientSetting
			{
				AuthServiceAddressBase = Environment.GetEnvironmentVariable("SWAUTH_SERVICE") ?? "http://127.0.0.1:8733",
				AuthFolder = "licence/"
			});

			Run("VerifyRegisterOffline", () =>
			{
				// The Times pre-authorisation with count 3 is set before the offline check, so
				// VerifyRegisterOffline has a licence to use when none is stored yet.
				client.SetPreAuth(SWAuthLicenseType.Times, 3);
				client.VerifyRegisterOffline();
				Console.WriteLine("LicenseType {0}, LicenseParam {1}, IsTrial {2}", client.LicenseType, client.LicenseParam, client.IsTrial);
			});
			Run("GetOfflineMachineCode", () => Console.WriteLine(client.GetOfflineMachineCode()));
			Run("VerifyHardware", () => Console.WriteLine(client.VerifyHardware()));
			Run("Register", () =>
			{
				// With no command-line argument, args[0] throws IndexOutOfRangeException, which
				// Run does not catch; as the last step, the other three have already printed.
				client.Register(args[0]);
				Console.WriteLine("registered");
			});
		}

		/// <summary>
		/// Catches only SWAuthException and SWAuthResponseException; any other exception leaves Run
		/// and ends Main.
		/// </summary>
		private static void Run(string name, Action action)
		{
			Console.Write("{0}: ", name);
			try
			{
				action();
			}
			catch (SWAuthException ex)
			{
				Console.WriteLine("{0} {1}", ex.ErrorCode, ex.ExceptionFlag);
			}
			catch (SWAuthResponseException ex)
			{
				Console.WriteLine("{0} {1}", ex.ErrorCode, ex.AuthResponse);
			}
		}
	}
}
