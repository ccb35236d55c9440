using System;
using System.Text;

namespace VintaSoft.Tiff
{
    public partial class VintaSoftLicenseProvider
    {
        private partial class LicenseVerifier
        {
            /// <summary>
            /// Splits a licence key of the form "code|value|type|signature" into its fields; the
            /// signature is Base64 text. An empty or malformed key gives a payload with no
            /// signature, which VerifyLicenseInfo refuses.
            /// </summary>
            public static LicensePayload FormatLicenseKeyValue(string licenseKey)
            {
                LicensePayload info = new LicensePayload();
                string[] parts = (licenseKey == null) ? new string[0] : licenseKey.Split('|');
                if (parts.Length == 4)
                {
                    info.LicenseCode = parts[0];
                    info.LicenseValue = parts[1];
                    info.LicenseType = parts[2];
                    info.LicenseSignature = parts[3];
                }
                return info;
            }

            /// <summary>
            /// True only when LicenseSignature is a valid RSA signature (SHA-1) by the loaded
            /// public key over "code|value|type".
            /// </summary>
            public bool VerifyLicenseInfo(LicensePayload info)
            {
                if (_riasigprovider == null || String.IsNullOrEmpty(info.LicenseSignature))
                {
                    return false;
                }
                try
                {
                    byte[] data = Encoding.UTF8.GetBytes(info.LicenseCode + "|" + info.LicenseValue + "|" + info.LicenseType);
                    return _riasigprovider.VerifyData(data, "SHA1", Convert.FromBase64String(info.LicenseSignature));
                }
                catch (FormatException)
                {
                    return false;
                }
                catch (System.Security.Cryptography.CryptographicException)
                {
                    return false;
                }
            }
        }

        internal partial class ProviderLicense
        {
            /// <summary>
            /// Path of the assembly the licence was looked up for.
            /// </summary>
            public string AssemblyPath
            {
                get { return _assemblyPath; }
            }

            /// <summary>
            /// True while the licence is an evaluation one.
            /// </summary>
            public bool IsTrial
            {
                get { return _istrial; }
                set { _istrial = value; }
            }
        }
    }
}
