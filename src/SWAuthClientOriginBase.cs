/*
 * Base for products with an older license format. It turns the old B file into a current license
 * and checks converted licenses for expiry. The conversion deserializes a byte array from the B
 * path with a binder that rejects every type, decrypts it, takes the first 29 characters of the
 * Unicode text as the serial, writes a license with type "00" and parameter "000", then deletes
 * the file.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using SWCoreSharp.SWConverter;
using SWCoreSharp.SWSecurity;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	/// <summary>
	/// 基于初始授权的控件的客户端授权管理基类
	/// </summary>
	public abstract class SWAuthClientOriginBase : SWAuthClientBase
	{
		/// <summary>
		/// 初始序列A的文本路径，兼容初始授权
		/// </summary>
		protected abstract string LicenseAPath { get; }

		/// <summary>
		/// 初始序列B的文本路径，兼容初始授权
		/// </summary>
		protected abstract string LicenseBPath { get; }

		#region Constructors

		protected SWAuthClientOriginBase(string softwareCode, string softwareVersionCode, string softwareName)
			: base(softwareCode, softwareVersionCode, softwareName)
		{

		}

		protected SWAuthClientOriginBase(string softwareCode, string softwareVersionCode, string softwareName, SWAuthClientSetting authClientSetting)
            : base(softwareCode, softwareVersionCode, softwareName, authClientSetting)
		{

		}

		#endregion

		#region Override

		protected override void VerifyOriginalLicense()
		{
			var licenser = SWAuthLicenseUtility.GetLicenser();
			// A missing licenser here means an unusable license rather than an absent one, so it
			// is reported as LicenseInvalid.
			if (licenser == null) { throw new SWAuthException(SWAuthExceptionFlag.LicenseInvalid, ""); }

			string licenseSerialCode = licenser.GetSerialCode();
			
			// A serial marked "02" whose three characters at offset 18 read "000" counts as
			// overdue. With two-character codes that is the parameter field from
			// GeneratePreAuthSerialCode, so a preset serial with parameter 0 is rejected.
			if (licenseSerialCode.Substring(0, 2) == "02" && licenseSerialCode.Substring(18, 3) == "000")
			{
				throw new SWAuthException(SWAuthExceptionFlag.LicenseOverdue, "");
			}
		}

		protected override void ConvertOriginalLicense()
		{
			ConvertOriginalLicenseB();
		}

        private void ConvertOriginalLicenseB()
        {
            try
            {
                byte[] authData;
                using (var stream = new FileStream(LicenseBPath, FileMode.Open, FileAccess.Read))
                {
                    var bformat = new BinaryFormatter();
                    // The binder throws for any type it is asked to bind, so only data that needs
                    // no binding, such as the expected byte array, gets through. Anything else
                    // ends as LicenseInvalid.
                    bformat.Binder = new PrimitiveOnlyBinder();
                    authData = (byte[])bformat.Deserialize(stream);
                }

                authData = SWDesSecurityUtility.Descrypt(authData, "<DES_KEY>", false, false);
                string serialCode =
                    SWBytesConverter.ToString(authData, SWStringEncodingType.Unicode).Substring(0, 29);
                SWAuthLicenseUtility.GenerateLicense(
                    string.Format("{0}|{1}|{2}", "00", serialCode, "000"), 1);

                // The file is deleted only after the license is written, so a failure earlier
                // leaves it in place for another attempt.
                File.Delete(LicenseBPath);
            }
            catch (FileNotFoundException)
            {
                // A missing file becomes LicenseNotFound, which VerifyRegisterOffline uses to fall
                // back to the preset grant. All other failures, including a missing folder, become
                // LicenseInvalid.
                throw new SWAuthException(SWAuthExceptionFlag.LicenseNotFound, "");
            }
            catch (System.Exception)
            {
                throw new SWAuthException(SWAuthExceptionFlag.LicenseInvalid, "");
            }
        }

        /// <summary>
        /// 仅允许基元数据的反序列化类型绑定
        /// </summary>
        private sealed class PrimitiveOnlyBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Throwing for every name means deserialization can never create an object of any
                // type.
                throw new SerializationException(typeName);
            }
        }

		#endregion
	}
}
