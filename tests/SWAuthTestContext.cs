using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SWCoreSharp.SWAuthorization.SWAuthClients.Tests
{
	/// <summary>
	/// A licence folder of the test's own; the client state is static, so each test makes its client here
	/// and the licence (file and registry copy) is deleted afterwards.
	/// </summary>
	public abstract class SWAuthTestContext : IDisposable
	{
		/// <summary>
		/// No service listens here: the connection is refused at once.
		/// </summary>
		protected const string ClosedAddress = "http://127.0.0.1:1";

		/// <summary>
		/// Ends with a separator: the client appends backslash names, which under Linux are literal file names.
		/// </summary>
		protected readonly string AuthFolder = Path.Combine(Path.GetTempPath(), "swauth-" + Guid.NewGuid().ToString("N")) + "/";

		private SWAuthClientBase _client;

		protected T Use<T>(Func<SWAuthClientSetting, T> create, string serviceAddress = ClosedAddress) where T : SWAuthClientBase
		{
			var client = create(new SWAuthClientSetting { AuthFolder = AuthFolder, AuthServiceAddressBase = serviceAddress });
			client.SetPreAuth(SWAuthLicenseType.Unknow, 0);
			client.DeleteLicense(); // a registry copy that another run of the product left
			_client = client;
			return client;
		}

		/// <summary>
		/// Runs callBack in a fresh AppDomain, whose client state is its own, with data under "data";
		/// returns what it left under "flag".
		/// </summary>
		protected static object InFreshDomain(CrossAppDomainDelegate callBack, object data)
		{
			var domain = AppDomain.CreateDomain("fresh", null, AppDomain.CurrentDomain.SetupInformation);
			try
			{
				domain.SetData("data", data);
				domain.DoCallBack(callBack);
				return domain.GetData("flag");
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}

		protected string[] LicenseFiles()
		{
			return Directory.Exists(AuthFolder) ? Directory.GetFiles(AuthFolder, "*.swaf", SearchOption.AllDirectories) : new string[0];
		}

		public virtual void Dispose()
		{
			if (_client != null)
				_client.DeleteLicense();
			if (Directory.Exists(AuthFolder))
				Directory.Delete(AuthFolder, true);
		}
	}
}
