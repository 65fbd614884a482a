/*
 * Runs the client against the registration service at SWAUTH_SERVICE, which refuses every
 * registration. It covers a refused Register, AutiRegister with and without a stored licence,
 * reporting an UnknowError, and direct calls through both generated proxies. What the service
 * prints is read back from the file named by SWAUTH_SERVICE_LOG.
 */
using System;
using System.IO;
using System.ServiceModel;
using SWCoreSharp.SWAuthorization.SWAuthClients.SWAuthService;
using Xunit;

namespace SWCoreSharp.SWAuthorization.SWAuthClients.Tests
{
	/// <summary>
	/// Against the registration service stand-in that `make test` starts (stubs/with-service.sh): its
	/// base address is SWAUTH_SERVICE and what it prints goes to SWAUTH_SERVICE_LOG.
	/// </summary>
	public class SWAuthOnlineTests : SWAuthTestContext
	{
		/// <summary>
		/// Null when the variable is unset, in which case Use passes null as the service address.
		/// </summary>
		private static readonly string ServiceAddress = Environment.GetEnvironmentVariable("SWAUTH_SERVICE");

		private const string SerialCode = "02113003261214120012345678912";

		[Fact]
		public void RegisterIsRefusedByTheServiceAndWritesNoLicense()
		{
			var client = Use(s => new SWAuthClientSMDV("30", s), ServiceAddress);

			// The service knows its own check code but holds no serials, so it answers
			// InvalidSerialCode with error code AS038, and no licence is written.
			var refusal = Assert.Throws<SWAuthResponseException>(() => client.Register(SerialCode));
			Assert.Equal(SWAuthResponseFlag.InvalidSerialCode, refusal.AuthResponse);
			Assert.Equal("AS038", refusal.ErrorCode);
			Assert.Empty(LicenseFiles());
		}

		[Fact]
		public void AutiRegisterAsksTheServiceForTheStoredLicense()
		{
			var client = Use(s => new SWAuthClientSMDV("30", s), ServiceAddress);
			string serialCode;
			// With no stored licence, AutiRegister fails locally with LicenseNotFound.
			Assert.Equal(SWAuthExceptionFlag.LicenseNotFound, Assert.Throws<SWAuthException>(() => client.AutiRegister(out serialCode)).ExceptionFlag);

			client.SetPreAuth(SWAuthLicenseType.Times, 2);
			client.VerifyRegisterOffline();
			// The Times licence is at 1 after the first verification; the service refuses the
			// AutiRegister request.
			Assert.Equal(SWAuthResponseFlag.InvalidSerialCode, Assert.Throws<SWAuthResponseException>(() => client.AutiRegister(out serialCode)).AuthResponse);

			// The stored licence still verifies after the refusal and counts down to 0.
			client.VerifyRegisterOffline();
			Assert.Equal(0, client.LicenseParam);
		}

		[Fact]
		public void UnknowErrorIsReportedToTheServiceBeforeItIsThrown()
		{
			// The serial validator is built once a process: a fresh AppDomain checks the version code anew.
			Assert.Equal(SWAuthExceptionFlag.UnknowError, InFreshDomain(RegisterWithMalformedVersionCode, ServiceAddress));

			// The service prints every Log call, so UnknowError in its output shows the client
			// reported the error.
			Assert.Contains("UnknowError", File.ReadAllText(Environment.GetEnvironmentVariable("SWAUTH_SERVICE_LOG")));
		}

		private static void RegisterWithMalformedVersionCode()
		{
			var domain = AppDomain.CurrentDomain;
			// Version code "1" with the same serial makes Register throw UnknowError; the service
			// address arrives in the "data" slot.
			var client = new SWAuthClientSMDV("1", new SWAuthClientSetting { AuthServiceAddressBase = (string)domain.GetData("data") });
			try
			{
				client.Register(SerialCode);
			}
			catch (SWAuthException ex)
			{
				// Only the flag is stored, and the calling domain reads it from the "flag" slot.
				domain.SetData("flag", ex.ExceptionFlag);
			}
		}

		[Fact]
		public void GeneratedProxiesReachTheService()
		{
			// Both contracts share the .svc address; the auth contract sits at its SWAuthService
			// sub-address.
			string address = ServiceAddress + "/EasiRegisterWcfService.svc";

			using (var client = new SWSoftwareAuthServiceClient(new BasicHttpBinding(), new EndpointAddress(address + "/SWAuthService")))
			{
				Assert.NotEmpty(client.GenerateCheckCode());
			}
			using (var client = new EasiRegisterWcfServiceClient(new BasicHttpBinding(), new EndpointAddress(address)))
			{
				Assert.NotEmpty(client.GetEasiCode());
			}
		}
	}
}
