// Stand-in of the registration service, a licence server that can't be had here: it always
// refuses. It hosts both contracts of src/SWAuthService/ with WCF's ServiceHost and
// BasicHttpBinding on the base address given on its command line, hands out check codes, answers
// every registration request with a refusal and prints each error report it receives.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using SWCoreSharp.SWAuthorization.SWAuthClients;
using SWCoreSharp.SWAuthorization.SWAuthClients.SWAuthService;
using SWCoreSharp.SWCommon;
using SWCoreSharp.SWConverter;
using SWCoreSharp.SWSecurity;

namespace SWCoreSharp.SWAuthorization.SWAuthServiceStub
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
	public class SWAuthServiceStub : ISWSoftwareAuthService, IEasiRegisterWcfService
	{
		/// <summary>
		/// The library's request key (SWAuthKey is internal to it).
		/// </summary>
		private const string AuthKey = "AUTH_KEY";

		private readonly HashSet<string> _checkCodes = new HashSet<string>();

		/// <summary>
		/// Usage: SWAuthServiceStub.exe http://127.0.0.1:PORT; runs until stopped.
		/// </summary>
		public static void Main(string[] args)
		{
			var host = new ServiceHost(new SWAuthServiceStub(), new Uri(args[0].TrimEnd('/') + "/EasiRegisterWcfService.svc"));
			// Mono dispatches a request to the first endpoint whose address it starts with: the longer first.
			host.AddServiceEndpoint(typeof(ISWSoftwareAuthService), new BasicHttpBinding(), "SWAuthService");
			host.AddServiceEndpoint(typeof(IEasiRegisterWcfService), new BasicHttpBinding(), "");
			host.Open();
			Console.WriteLine("Listening on {0}", host.BaseAddresses[0]);
			Thread.Sleep(Timeout.Infinite);
		}

		#region ISWSoftwareAuthService

		public string GenerateCheckCode()
		{
			string checkCode = Guid.NewGuid().ToString("N");
			lock (_checkCodes)
			{
				_checkCodes.Add(checkCode);
			}
			return checkCode;
		}

		public string Register(string authRequestString) { return Refuse(authRequestString); }

		public string VerifyRegister(string authRequestString) { return Refuse(authRequestString); }

		public string AntiRegister(string authRequestString) { return Refuse(authRequestString); }

		public void Log(string authLogString)
		{
			Console.WriteLine("Log: {0}", authLogString);
		}

		#endregion

		#region IEasiRegisterWcfService

		public string GetEasiCode() { return GenerateCheckCode(); }

		public string RegisteredFactory(string authString) { return Refuse(authString); }

		public string RegisteredCheck(string authString) { return Refuse(authString); }

		public string AntiActivatedFactory(string authString) { return Refuse(authString); }

		#endregion

		/// <summary>
		/// Decodes the request as SWAuthRequestUtility.Build writes it and answers with the refusal that
		/// fits: it holds no serial codes.
		/// </summary>
		private string Refuse(string authRequestString)
		{
			SWAuthResponseFlag responseFlag;
			try
			{
				int.Parse(authRequestString.Substring(0, 2));
				var reader = new SWBytesReader(SWDesSecurityUtility.Descrypt(
					SWStringConverter.ToBytes(authRequestString.Substring(2), SWStringEncodingType.Utf8), AuthKey, true, true));
				string checkCode = reader.ReadStringByLength();
				reader.ReadStringByLength(); // serial code
				reader.ReadStringByLength(); // machine code
				reader.ReadStringByLength(); // parameters
				lock (_checkCodes)
				{
					responseFlag = _checkCodes.Contains(checkCode) ? SWAuthResponseFlag.InvalidSerialCode : SWAuthResponseFlag.InvalidCheckCode;
				}
			}
			catch (Exception)
			{
				responseFlag = SWAuthResponseFlag.InvalidRequest;
			}

			var response = new SWBytesBuilder();
			response.Append((int)responseFlag);
			response.AppendWithLength(responseFlag.ToString());
			return SWBytesConverter.ToString(SWDesSecurityUtility.Encrypt(response.ToBytes(), AuthKey, true, true), SWStringEncodingType.Utf8);
		}
	}
}
