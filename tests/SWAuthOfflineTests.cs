/*
 * Exercises the licence client without a registration service. It covers pre-authorisations that
 * are written and counted down, the registry copy that outlives a deleted licence file, a licence
 * that cannot be stored, an unreadable file at the EasiNote client's B licence name, the offline
 * machine code, and the serial checks of RegisterOffline and Register. Every client comes from
 * Use, so it points at the test's own folder and at an address where nothing listens.
 */
using System;
using System.IO;
using System.Linq;
using SWCoreSharp.SWCommon;
using Xunit;

namespace SWCoreSharp.SWAuthorization.SWAuthClients.Tests
{
	public class SWAuthOfflineTests : SWAuthTestContext
	{
		/// <summary>
		/// The original B licence of SWAuthClientEasiNote: a literal file name, relative under Linux.
		/// </summary>
		private const string EasiNoteLicenseB = @"C:\Windows\System32\WSEEWOENB.enaf";

		/// <summary>
		/// Asserts that the action throws SWAuthException and returns it, so a test can compare its
		/// ExceptionFlag.
		/// </summary>
		private static SWAuthException Fails(System.Action action)
		{
			return Assert.Throws<SWAuthException>(action);
		}

		[Fact]
		public void TimesPreAuthIsWrittenAndCountedDownUntilExpired()
		{
			var client = Use(s => new SWAuthClientSMDV("30", s));
			client.SetPreAuth(SWAuthLicenseType.Times, 2);

			client.VerifyRegisterOffline();
			Assert.Equal(SWAuthLicenseType.Times, client.LicenseType);
			Assert.True(client.IsTrial);
			Assert.Equal(1, client.LicenseParam);
			// Ten characters from index 8 are removed before comparing, so only the rest of
			// SerialCodeParam is pinned; exactly one licence file is written.
			Assert.Equal("0211300300200000000", client.SerialCodeParam.Remove(8, 10));
			Assert.Single(LicenseFiles());

			client.VerifyRegisterOffline();
			Assert.Equal(0, client.LicenseParam);
			// A count of 2 allows two verifications, giving 1 and then 0; the third throws
			// LicenseTrialTimesExpired.
			Assert.Equal(SWAuthExceptionFlag.LicenseTrialTimesExpired, Fails(client.VerifyRegisterOffline).ExceptionFlag);
		}

		[Theory]
		[InlineData(SWAuthLicenseType.Daily)]
		[InlineData(SWAuthLicenseType.TimesDay)]
		public void DayPreAuthsKeepTheirCountOnTheSameDay(SWAuthLicenseType type)
		{
			var client = Use(s => new SWAuthClientSMDV("30", s));
			client.SetPreAuth(type, 5);

			client.VerifyRegisterOffline();
			client.VerifyRegisterOffline();
			Assert.Equal(type, client.LicenseType);
			// For Daily and TimesDay, two verifications on the same day leave the count at 5.
			Assert.Equal(5, client.LicenseParam);
		}

		[Fact]
		public void RegistryCopyVerifiesUntilTheLicenseIsDeleted()
		{
			var client = Use(s => new SWAuthClientSMDV("30", s));
			// Use has already deleted any licence, so with no pre-authorisation there is nothing
			// to find.
			Assert.Equal(SWAuthExceptionFlag.LicenseNotFound, Fails(client.VerifyRegisterOffline).ExceptionFlag);

			client.SetPreAuth(SWAuthLicenseType.Times, 3);
			client.VerifyRegisterOffline();
			client.SetPreAuth(SWAuthLicenseType.Unknow, 0);
			// With the pre-authorisation cleared and the file deleted, only the registry copy
			// remains; verifying from it continues the count from 2 to 1.
			File.Delete(LicenseFiles().Single());

			client.VerifyRegisterOffline();
			Assert.Equal(1, client.LicenseParam);

			// The copy in the user's virtual store (Windows) goes too.
			Environment.SetEnvironmentVariable("localappdata", AuthFolder);
			// localappdata points into the test folder, so the virtual-store copy lands where
			// LicenseFiles sees it; DeleteLicense must then remove every .swaf file.
			string virtualStore = Directory.CreateDirectory(AuthFolder + @"\VirtualStore\ProgramData\SMDV\").FullName;
			File.WriteAllText(Path.Combine(virtualStore, "SWAF1130.swaf"), "");
			client.DeleteLicense();
			Assert.Empty(LicenseFiles());
			Assert.Equal(SWAuthExceptionFlag.LicenseNotFound, Fails(client.VerifyRegisterOffline).ExceptionFlag);
		}

		/// <summary>
		/// Neither the folder nor the registry takes the licence: a fresh AppDomain reads the registry's
		/// place anew, under a plain file.
		/// </summary>
		[Fact]
		public void PreAuthThatCannotBeStoredIsAWriteError()
		{
			// A plain file named "file" makes AuthFolder/file/ and the registry path below it
			// impossible to create as directories.
			Directory.CreateDirectory(AuthFolder);
			File.WriteAllText(AuthFolder + "file", "");
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", AuthFolder + "file/registry");
			try
			{
				// The flag comes back through the fresh domain's "flag" slot; the finally clears
				// MONO_REGISTRY_PATH so later tests use the usual registry place.
				Assert.Equal(SWAuthExceptionFlag.LicenseWriteError, InFreshDomain(VerifyPreAuthInFolder, AuthFolder + "file/"));
			}
			finally
			{
				Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", null);
			}
		}

		/// <summary>
		/// Static so it can be passed as a CrossAppDomainDelegate; the folder arrives in the
		/// domain's "data" slot.
		/// </summary>
		private static void VerifyPreAuthInFolder()
		{
			var domain = AppDomain.CurrentDomain;
			var client = new SWAuthClientSMDV("30", new SWAuthClientSetting { AuthFolder = (string)domain.GetData("data") });
			client.SetPreAuth(SWAuthLicenseType.Times, 2);
			// The expected throw is caught here, so only the flag value is handed back to the
			// calling domain.
			domain.SetData("flag", Fails(client.VerifyRegisterOffline).ExceptionFlag);
		}

		[Fact]
		public void OriginalLicenseFallsThroughToPreAuthUnlessUnreadable()
		{
			var client = Use(s => new SWAuthClientEasiNote("30", s));
			client.SetPreAuth(SWAuthLicenseType.Times, 2);
			try
			{
				// An unreadable file at the B licence name fails with LicenseInvalid, and no
				// pre-authorisation licence is written.
				File.WriteAllText(EasiNoteLicenseB, "not a licence");
				Assert.Equal(SWAuthExceptionFlag.LicenseInvalid, Fails(client.VerifyRegisterOffline).ExceptionFlag);
				Assert.Empty(LicenseFiles());
			}
			finally
			{
				// Deleted in finally, so a failing assertion leaves nothing at that path.
				File.Delete(EasiNoteLicenseB);
			}

			// Without that file, the Times pre-authorisation is written and counted from 2 to 1.
			client.VerifyRegisterOffline();
			Assert.Equal(SWAuthLicenseType.Times, client.LicenseType);
			Assert.Equal(1, client.LicenseParam);
		}

		[Fact]
		public void OfflineMachineCodeIsTheFirstMacWithItsChecksum()
		{
			var client = Use(s => new SWAuthClientSMDV("30", s));
			string mac = SWMachineUtility.GetMacAddresses().First();

			// Expected: the first MAC followed by its character-code sum mod 100 as two digits,
			// e.g. a sum of 1234 appends "34" and a sum of 7 appends "07".
			Assert.Equal(mac + (mac.Sum(c => c) % 100).ToString("00"), client.GetOfflineMachineCode());
		}

		[Theory]
		[InlineData("", SWAuthExceptionFlag.SerialCodeEmptyError)]
		[InlineData("2113", SWAuthExceptionFlag.SerialCodeError)]
		[InlineData("1113003000000000000", SWAuthExceptionFlag.SerialCodeError)]
		[InlineData("1113003000000000000!", SWAuthExceptionFlag.SerialCodeError)]
		[InlineData("1ZZ00000000000000000", SWAuthExceptionFlag.SerialCodeSoftwareError)]
		public void RegisterOfflineRejectsMalformedCodesAndWritesNoLicense(string code, SWAuthExceptionFlag flag)
		{
			var client = Use(s => new SWAuthClientSMDV("30", s));

			// Each malformed code throws before anything is stored, which the empty LicenseFiles
			// check confirms.
			Assert.Equal(flag, Fails(() => client.RegisterOffline(code)).ExceptionFlag);
			Assert.Empty(LicenseFiles());
		}

		/// <summary>
		/// Register checks the serial first; a code that passes goes on to the service, which is not there.
		/// </summary>
		[Theory]
		[InlineData("", SWAuthExceptionFlag.SerialCodeEmptyError)]
		[InlineData("0201300", SWAuthExceptionFlag.SerialCodeLengthError)]
		[InlineData("020130032612141200123456789", SWAuthExceptionFlag.SerialCodeLengthError)]
		[InlineData("02023003261214120012345678912", SWAuthExceptionFlag.SerialCodeSoftwareError)]
		[InlineData("02013103261214120012345678912", SWAuthExceptionFlag.SerialCodeVersionError)]
		[InlineData("02013003261214120012345678912", SWAuthExceptionFlag.ServerConnectionError)]
		[InlineData("02023103261214120000200000000", SWAuthExceptionFlag.ServerConnectionError)]
		[InlineData("201300312345678912345", SWAuthExceptionFlag.SerialCodeLengthError)]
		[InlineData("20230031234567891234", SWAuthExceptionFlag.SerialCodeSoftwareError)]
		[InlineData("20131031234567891234", SWAuthExceptionFlag.SerialCodeVersionError)]
		[InlineData("20130031234567891234", SWAuthExceptionFlag.ServerConnectionError)]
		[InlineData("90000000", SWAuthExceptionFlag.ServerConnectionError)]
		public void RegisterChecksTheSerialRulesFirst(string serialCode, SWAuthExceptionFlag flag)
		{
			var client = Use(s => new SWAuthClientEasiNote("30", s));

			// A code that passes every serial rule reaches the service, and the closed address
			// turns that into ServerConnectionError; so the flag shows which rule, if any, stopped
			// the code.
			Assert.Equal(flag, Fails(() => client.Register(serialCode)).ExceptionFlag);
		}
	}
}
