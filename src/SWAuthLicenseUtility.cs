/*
 * Stores, loads and verifies the local license for the software described by SWAuthClientContent.
 * GenerateLicense splits a "type|serial|param" string and lets the licenser from
 * SWAuthLicenserFactory build the license bytes. It packs those bytes and writes them to both the
 * registry and a file, then copies the licenser's state into SWAuthClientContent. VerifyLicense
 * reads the license back from the file first and the registry second, verifies it, publishes its
 * state, and rewrites it when the licenser reports a change. Packing frames the fields with an MD5
 * text of the data and then encrypts three times; unpacking reverses this and rejects any data
 * whose MD5 does not match.
 */
using System;
using System.IO;

using Microsoft.Win32;

namespace SWCoreSharp.SWAuthorization.SWAuthClients
{
	internal class SWAuthLicenseUtility
	{
		private const string LicenseRegistryName = "Code";
		/// <summary>
		/// Key passed to every SWDesSecurityUtility call when packing or unpacking the license.
		/// </summary>
		private const string LicenseKey = "LIC_KEY_";
		private const string LicenseFileExtensionName = "swaf";
		/// <summary>
		/// Separates the type code, serial code and serial parameter in the string that
		/// GenerateLicense takes.
		/// </summary>
		private const char AuthCodeSeparator = '|';

		private const int DefaultLicenseVersion = 1;

		#region Xp 虚拟License文件目录
		/// <summary>
		/// Xp 虚拟License文件目录
		/// </summary>
		private static string VirtualLicenseFilePath
		{
			get
			{
				// Expands %localappdata% for the current user; DeleteLicense removes the license
				// file from this folder as well as from LicenseFilePath.
				return Environment.ExpandEnvironmentVariables(string.Format("%localappdata%\\VirtualStore\\ProgramData\\{0}\\", SWAuthClientContent.SoftwareName));
			}
		}

		/// <summary>
		/// License文件目录
		/// </summary>
		private static string LicenseFilePath
		{
			get
			{
				// Built from the configured AuthFolder plus the software name; the license file
				// and the sw.temp write probe both live here.
				return string.Format("{0}\\{1}\\", SWAuthClientContent.AuthClientSetting.AuthFolder, SWAuthClientContent.SoftwareName);
			}
		}

		/// <summary>
		/// License文件路径
		/// </summary>
		private static string LicenseFileName
		{
			get
			{
				// Example: software code "02" with version code "10" gives "SWAF0210.swaf".
				return string.Format("SWAF{0}{1}.{2}", SWAuthClientContent.SoftwareCode, SWAuthClientContent.SoftwareVersionCode, LicenseFileExtensionName);
			}
		}

		/// <summary>
		/// License在注册表中的路径
		/// </summary>
		private static string LicenseRegistryPath
		{
			get
			{
				// Registry key under LocalMachine; its value named "Code" holds the packed license
				// as a UTF-8 string.
				return string.Format("SOFTWARE\\{0}\\SWAF{1}{2}", SWAuthClientContent.SoftwareName, SWAuthClientContent.SoftwareCode, SWAuthClientContent.SoftwareVersionCode);
			}
		}
		#endregion

		#region 生成License
		/// <summary>
		/// Needs at least three '|'-separated fields, and any extra fields are ignored. With fewer
		/// fields, values[1] or values[2] throws IndexOutOfRangeException, which is not caught
		/// here.
		/// </summary>
		public static void GenerateLicense(string authParamsString, int licenseVersion = DefaultLicenseVersion)
		{
			string[] values = authParamsString.Split(AuthCodeSeparator);
			string authTypeCode = values[0];
			string serialCode = values[1];
			string serialParam = values[2];

			ISWAuthLicenser authLicenser = SWAuthLicenserFactory.GetAuthLicenser(authTypeCode);
			authLicenser.InitLicenser(serialCode, serialParam);

			// The write counts as a success if either the registry or the file write succeeds.
			// LicenseWriteError is thrown only when both fail, and SWAuthClientContent is then
			// left unchanged.
			if (!WriteLicense(authLicenser.GetLicenseData(), authTypeCode, licenseVersion))
				throw new SWAuthException(SWAuthExceptionFlag.LicenseWriteError, "");

			SWAuthClientContent.IsTrial = authLicenser.IsTrial;
			SWAuthClientContent.LicenseType = authLicenser.LicenseType;
			SWAuthClientContent.LicenseParam = authLicenser.LicenseParam;
			SWAuthClientContent.SerialCodeParam = authLicenser.GetSerialCode();
		}

		/// <summary>
		/// 抛出可能出现的权限异常
		/// </summary>
		public static void TestWriteLicense()
		{
			SWAuthExceptionFlag? outException = GetWriteLicenseException();

			if (outException.HasValue)
				throw new SWAuthException(outException.Value, "");
		}

		/// <summary>
		/// Probes write access without touching the license itself. It ensures the license folder
		/// exists, then creates or truncates sw.temp there and writes one zero byte. Returns null
		/// on success; otherwise returns a flag chosen by the exception type. The sw.temp file is
		/// left in place.
		/// </summary>
		internal static SWAuthExceptionFlag? GetWriteLicenseException()
		{
			try {
				if (!Directory.Exists(LicenseFilePath))
					Directory.CreateDirectory(LicenseFilePath);
			} catch (UnauthorizedAccessException) {
				return SWAuthExceptionFlag.LicenseWritingUnauthorizedAccess;
			} catch (PathTooLongException) {
				return SWAuthExceptionFlag.LicenseWritingPathTooLong;
			} catch (DirectoryNotFoundException) {
				return SWAuthExceptionFlag.LicenseWritingDirectoryNotFound;
			} catch (IOException) {
				return SWAuthExceptionFlag.LicenseWritingUncPathError;
			} catch (NotSupportedException) {
				return SWAuthExceptionFlag.LicenseWritingNotSupported;
			} catch (Exception) {
				return SWAuthExceptionFlag.LicenseWriteDirectoryError;
			}

			try {
				using (FileStream stream = new FileStream(Path.Combine(LicenseFilePath, "sw.temp"), FileMode.Create, FileAccess.Write)) {
					if (!stream.CanWrite)
						return SWAuthExceptionFlag.LicenseWritingStreamCannotWrite;

					stream.Write(new byte[1], 0, 1);
				}

				return null;
			} catch (System.Security.SecurityException) {
				return SWAuthExceptionFlag.LicenseWriteFileSecurity;
			} catch (IOException) {
				return SWAuthExceptionFlag.LicenseWriteFileIOException;
			} catch (Exception) {
				return SWAuthExceptionFlag.LicenseWriteFileError;
			}
		}
		#endregion

		#region 校验License
		/// <summary>
		/// Throws LicenseNotFound when neither the file nor the registry yields a licenser that
		/// unpacks and passes the MD5 check.
		/// </summary>
		public static void VerifyLicense()
		{
			ISWAuthLicenser authLicenser = GetLicenser();
			if (authLicenser == null)
				throw new SWAuthException(SWAuthExceptionFlag.LicenseNotFound, "");

			// IsTrial and LicenseType are published before verification, so they stay set even if
			// VerifyLicense throws. LicenseParam and the serial code are set only after
			// verification succeeds.
			SWAuthClientContent.IsTrial = authLicenser.IsTrial;
			SWAuthClientContent.LicenseType = authLicenser.LicenseType;
			authLicenser.VerifyLicense();
			SWAuthClientContent.LicenseParam = authLicenser.LicenseParam;
			SWAuthClientContent.SerialCodeParam = authLicenser.GetSerialCode();

			// Rewrites both stores, keeping the version read from storage; the result of the write
			// is ignored.
			if (authLicenser.IsChanged)
				UpdateLicenser(authLicenser);
		}

        #region 清除本次授权信息
        /// <summary>
        /// Removes the license from the auth folder, from the per-user virtual folder and from the
        /// registry; a file that is absent is skipped.
        /// </summary>
        public static void DeleteLicense()
        {
            string filePath = Path.Combine(LicenseFilePath, LicenseFileName);
            if (File.Exists(filePath))
                File.Delete(filePath);

            string virtualFilePath = Path.Combine(VirtualLicenseFilePath, LicenseFileName);
            if (File.Exists(virtualFilePath))
                File.Delete(virtualFilePath);

            SWCommon.SWRegistryUtility.Delete(SWCommon.SWRegistryRoot.LocalMachine, LicenseRegistryPath, LicenseRegistryName);
        }
        #endregion
		#endregion

		#region 获取Licenser
		public static ISWAuthLicenser GetLicenser()
		{
			// The file copy wins. The registry is read only when the file is missing, fails to
			// unpack, or throws while loading.
			return GetLicenserFromFile() ?? GetLicenserFromRegistry();
		}

		private static ISWAuthLicenser GetLicenserFromFile()
		{
			// Any exception, whether from reading, decryption, the factory or InitLicenser,
			// becomes null so that GetLicenser can fall back to the registry.
			try {
				string filePath = Path.Combine(LicenseFilePath, LicenseFileName);
				if (!File.Exists(filePath))
					return null;

				byte[] licenseData;
                string authTypeCode;
				int licenseVersion;
                if (!UnpackLicenseData(File.ReadAllBytes(filePath), out licenseData, out authTypeCode, out licenseVersion))
					return null;

				ISWAuthLicenser authLicenser = SWAuthLicenserFactory.GetAuthLicenser(authTypeCode);
				authLicenser.InitLicenser(licenseData);
				// The version comes from the packed header, so UpdateLicenser writes the license
				// back with the same version.
				authLicenser.Version = licenseVersion;
				return authLicenser;
			} catch (Exception) {
				return null;
			}
		}

		private static ISWAuthLicenser GetLicenserFromRegistry()
		{
			try {
                object registryValue = SWCommon.SWRegistryUtility.Read(SWCommon.SWRegistryRoot.LocalMachine, LicenseRegistryPath, LicenseRegistryName);
				if (registryValue == null)
					return null;

				byte[] licenseData;
				string authTypeCode;
                int licenseVersion;
				// The registry holds the packed bytes as a UTF-8 string, so they are turned back
				// into bytes before unpacking.
				if (!UnpackLicenseData(SWConverter.SWStringConverter.ToBytes(registryValue.ToString(), SWConverter.SWStringEncodingType.Utf8), out licenseData, out authTypeCode, out licenseVersion))
					return null;

				ISWAuthLicenser authLicenser = SWAuthLicenserFactory.GetAuthLicenser(authTypeCode);
				authLicenser.InitLicenser(licenseData);
				authLicenser.Version = licenseVersion;
				return authLicenser;
			} catch (Exception) {
				return null;
			}
		}
		#endregion

		#region Write
		/// <summary>
        /// 将License信息写入License文件中
        /// </summary>
        private static bool WriteLicense(byte[] licenseData, string authTypeCode, int licenseVersion)
        {
			byte[] licenseBytes = PackLicenseData(licenseData, authTypeCode, licenseVersion);

			// Because '|=' does not short-circuit, the file write is attempted even when the
			// registry write succeeds, and the reverse also holds.
			bool result = WriteLicenseToRegistry(licenseBytes);
			result |= WriteLicenseToFile(licenseBytes);
			return result;
		}

		private static bool WriteLicenseToRegistry(byte[] licenseBytes)
		{
			try {
				string licenseContent = SWConverter.SWBytesConverter.ToString(licenseBytes, SWConverter.SWStringEncodingType.Utf8);
                SWCommon.SWRegistryUtility.Write(SWCommon.SWRegistryRoot.LocalMachine, LicenseRegistryPath, LicenseRegistryName, licenseContent);
				return true;
			} catch (Exception) {
				return false;
			}
		}

        private static bool WriteLicenseToFile(byte[] licenseBytes)
        {
			try {
				if (!Directory.Exists(LicenseFilePath))
					Directory.CreateDirectory(LicenseFilePath);

				// FileMode.Create replaces any existing license file in full.
				using (FileStream stream = new FileStream(Path.Combine(LicenseFilePath, LicenseFileName), FileMode.Create, FileAccess.Write)) {
					if (!stream.CanWrite)
						return false;

					stream.Write(licenseBytes, 0, licenseBytes.Length);
				}

				return true;
			} catch (Exception) {
				return false;
			}
        }
        #endregion

		#region Update
		private static void UpdateLicenser(ISWAuthLicenser licenser)
        {
			WriteLicense(licenser.GetLicenseData(), licenser.AuthTypeCode, licenser.Version);
        }
        #endregion

		#region Pack
        private static byte[] PackLicenseData(byte[] licenseData, string authTypeCode, int licenseVersion)
        {
			SWCommon.SWBytesBuilder bytesBuilder = new SWCommon.SWBytesBuilder();
			// Layout: an Int32 version, then length-prefixed fields for the type code, the begin
			// marker, the license data, the end marker and the MD5 text. UnpackLicenseData reads
			// the fields in exactly this order, so the two methods must change together.
			bytesBuilder.Append(licenseVersion);
			bytesBuilder.AppendWithLength(authTypeCode);
			bytesBuilder.AppendWithLength(" ********* BEGIN *********");
			bytesBuilder.AppendWithLength(licenseData);
			bytesBuilder.AppendWithLength("********** END **********");

			// The hash is computed over the license data decoded as UTF-8; unpacking recomputes it
			// the same way before comparing.
			string dataMd5Code = SWSecurity.SWMd5SecurityUtility.Encrypt32(SWConverter.SWBytesConverter.ToString(licenseData, SWConverter.SWStringEncodingType.Utf8));
			bytesBuilder.AppendWithLength(dataMd5Code);

			// Three nested Encrypt calls use the same key; UnpackLicenseData applies Descrypt
			// three times to undo them.
			return SWSecurity.SWDesSecurityUtility.Encrypt(SWSecurity.SWDesSecurityUtility.Encrypt(SWSecurity.SWDesSecurityUtility.Encrypt(bytesBuilder.ToBytes(), LicenseKey, true, true), LicenseKey, true, true), LicenseKey, true, true);
		}

        private static bool UnpackLicenseData(byte[] licenseBytes, out byte[] licenseData, out string authTypeCode, out int licenseVersion)
        {
			// Failures here throw to the callers, which catch them and return null.
			licenseBytes = SWSecurity.SWDesSecurityUtility.Descrypt(licenseBytes, LicenseKey, true, true);
			licenseBytes = SWSecurity.SWDesSecurityUtility.Descrypt(licenseBytes, LicenseKey, true, true);
			licenseBytes = SWSecurity.SWDesSecurityUtility.Descrypt(licenseBytes, LicenseKey, true, true);

			SWCommon.SWBytesReader bytesReader = new SWCommon.SWBytesReader(licenseBytes);
			licenseVersion = bytesReader.ReadInt32();
			authTypeCode = bytesReader.ReadStringByLength();
			// The start and end markers are read only to advance the reader; their content is not
			// compared.
			string startTag = bytesReader.ReadStringByLength();
			licenseData = bytesReader.ReadBytesByLength();
			string endTag = bytesReader.ReadStringByLength();
			string md5DataMd5Code = bytesReader.ReadStringByLength();

			string dataMd5Code = SWSecurity.SWMd5SecurityUtility.Encrypt32(SWConverter.SWBytesConverter.ToString(licenseData, SWConverter.SWStringEncodingType.Utf8));

			// Only the MD5 comparison decides the result; the version and type code are returned
			// exactly as read.
			return dataMd5Code.Equals(md5DataMd5Code);
		}
		#endregion
	}
}
