using System;

namespace VintaSoft.Tiff
{
    /// <summary>
    /// Provides licensing verification.
    /// </summary>
    public partial class VintaSoftLicenseProvider :
        System.ComponentModel.LicenseProvider
    {

        private ProviderLicense _license;

        public VintaSoftLicenseProvider()
        {
        }

        #region LicenseProvider

        public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions)
        {
			ProviderLicense license = null;
			string licenseKey = null;
			string assemblyPath = null;

			if (context != null && type != null)
			{
				if (_license != null && _license.LicenseKey != null) 
				{
					// If the license has been verified previously, 
                    // return the same license object.
					
                    if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) 
					{
						context.SetSavedLicenseKey(type, _license.LicenseKey);
                        // Show the license dialog if the license cannot be verified.
						if (!CheckLicense(_license.LicenseKey, type, _license.AssemblyPath))
						{
							Licensing.LicenseDialog dialog = new Licensing.LicenseDialog();
							if (System.Web.HttpContext.Current == null)
							{
								dialog.ShowDialog();
							}
						}
					}
					return _license;
				}
				

				// If the component has already been redistributed to a
                // machine that does not contain a .LIC file for the control, and 
                // licenseKey is an empty string (some license managers store 
                // the license key here), get the license key.
				if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)
				{
					licenseKey = context.GetSavedLicenseKey(type, null);
				}

				// Check for the hidden license key(redistributable component license).
				if (licenseKey== null || licenseKey.Length == 0)
				{
					// Find out the path of the assembly.
					if (context != null)
					{
						System.ComponentModel.Design.ITypeResolutionService typeResService;
						typeResService = (System.ComponentModel.Design.ITypeResolutionService)context.GetService(typeof(System.ComponentModel.Design.ITypeResolutionService));
						if (typeResService != null)
						{
							assemblyPath = typeResService.GetPathOfAssembly(type.Assembly.GetName());
						}
					}
					if (assemblyPath== null)
					{
						// Try to get a type file.
						assemblyPath = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
						if (assemblyPath == null)
						{
							assemblyPath = type.Module.FullyQualifiedName;
						}
					}
					if (assemblyPath== "<Unknown>")
					{
						// The case when the assembly is loaded from the global assembly cache.

						// Try to load from the Software\Microsoft\.NETFramework\AssemblyFolders\VintaSoft folder.
						Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\.NETFramework\AssemblyFolders\VintaSoft");
						assemblyPath = (string)key.GetValue("") + "\\Vintasoft.Tiff.dll";
					}

					// If assemblyPath is URI convert it to a local file.
					if (assemblyPath.ToLower(System.Globalization.CultureInfo.InvariantCulture).StartsWith("http://")||
						assemblyPath.ToLower(System.Globalization.CultureInfo.InvariantCulture).StartsWith("https://"))
					{
						string localAssemblyPath= System.IO.Path.ChangeExtension(assemblyPath, "lic");
						Uri uriPath= new Uri(localAssemblyPath);
						// Request the .LIC file.
						System.Net.WebRequest.Create(uriPath);
					}
					else if (assemblyPath.ToLower(System.Globalization.CultureInfo.InvariantCulture).StartsWith("file://"))
					{
						assemblyPath= assemblyPath.Substring(8);
					}

				}
				license = new ProviderLicense(this, licenseKey == null ? "" : licenseKey, assemblyPath);
				_license = license;
			}
			if (context != null && license != null && license.LicenseKey != null)
			{
				context.SetSavedLicenseKey(type, license.LicenseKey);
			}
			return license;
		}
		#endregion



        #region Trial
		/// <summary>
		/// Checks the license key.
		/// </summary>
		private bool CheckLicense(string licenseKey, Type type, string assemblyPath)
		{
            System.Web.HttpContext httpContext = System.Web.HttpContext.Current;
            _license.IsTrial = true;

            if (httpContext == null)
            {
                _license.IsTrial = false;
            }

            if (licenseKey == null || assemblyPath == null) 
            {
                return false;
            }
            if (licenseKey.Length <= 0 || assemblyPath.Length <= 0) 
            {
                return false;
            }
            LicenseVerifier license = new LicenseVerifier();

            if (license == null) 
            {
                return false;
            }

            if (!license.KeyExists) 
            {
                return false;
            }

            LicensePayload info = LicenseVerifier.FormatLicenseKeyValue(licenseKey);
            if (license.VerifyLicenseInfo(info))
            {
                if (type.Name != "BarcodeReader") 
				{
                    return true;
                }
                else 
				{
                    if (info.LicenseType == "elgnis" || info.LicenseType == "etis") 
					{
                        if (httpContext != null) 
						{
                            return false;

                        }

                        return true;
                    }
                    else if (info.LicenseType == "revres") 
					{
                        if (httpContext == null) 
						{
                            return false;
                        }

                        string host = httpContext.Request.Url.Host;

                        string[] allowedHosts = info.LicenseValue.Split(',');

						for (int i = 0; i < allowedHosts.Length; i++ )
						{
						    string allowedHost = allowedHosts[i];
                            int start = host.Length - allowedHost.Length;
                            if (start >= 0) 
							{
                                if (start == 0) 
								{
                                    if (String.Compare(host, allowedHost, true, System.Globalization.CultureInfo.InvariantCulture) != 0) 
									{
										continue;
                                    }
                                    else 
									{
                                        _license.IsTrial = false;
                                        return true;
                                    }
                                }

                                if (host[start - 1] == '.' && host.Substring(start, allowedHost.Length) == allowedHost) 
								{
                                    _license.IsTrial = false;
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
		#endregion


        #region ClassWarmCode


        private partial class LicenseVerifier
        {
            public bool KeyExists;
            private System.Security.Cryptography.RSACryptoServiceProvider _riasigprovider;

            public LicenseVerifier()
            {
                KeyExists = false;
                System.Security.Cryptography.CspParameters cspParam = new System.Security.Cryptography.CspParameters();
                cspParam.Flags = System.Security.Cryptography.CspProviderFlags.UseMachineKeyStore;

                try
                {
                    _riasigprovider = new System.Security.Cryptography.RSACryptoServiceProvider(cspParam);
                }
                catch (System.Security.Cryptography.CryptographicException)
                {
                    return;
                }

                _riasigprovider.FromXmlString("<RSAKeyValue><Modulus>wNy5fW02PEBqtIVR4LPKcPjm1oLYCMJdYuqYziasOW08/4LJIUzSxZKlv8zizf6OMWB/gF7llfiqQYW2tCuTnJCa2PXht+qlWh70uxFXAMdCq6Ll1MA0bpwjEcroJk2z3le+chesd/z7Pm75IgNmJ0R+h6/F375qG1gvb5hBnBE=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>");

                if (!KeyExists)
                {
                    KeyExists = true;
                }
            }
        }


        /// <summary>
        /// This structure contains the information of license key.
        /// </summary>
        [Serializable]
        internal struct LicensePayload
        {
            /// <summary>
            /// License code.
            /// </summary>
            public string LicenseCode;

            /// <summary>
            /// License value.
            /// </summary>
            public string LicenseValue;

            /// <summary>
            /// License type.
            /// </summary>
            public string LicenseType;

            /// <summary>
            /// License signature.
            /// </summary>
            public string LicenseSignature;
        }

        #endregion



        #region ClassLicenseInfo
        /// <summary>
        /// The license.
        /// </summary>
        internal partial class ProviderLicense :
            System.ComponentModel.License
        {
            private VintaSoftLicenseProvider _owner;
            private String _licenseKey;
            private string _assemblyPath;
            private bool _istrial;


            /// <summary>
            /// Initializes a new instance of the ProviderLicense class.
            /// </summary>
            /// <param name="owner">owner of license</param>
            public ProviderLicense(VintaSoftLicenseProvider owner, String licenseKey, string assemblyPath)
            {
                _owner = owner;
                _licenseKey= licenseKey;
                _assemblyPath = assemblyPath;
                LicenseVerifier.FormatLicenseKeyValue(licenseKey);
            }


            /// <summary>
            /// Gets the license key associated with this license.
            /// </summary>
            public override string LicenseKey
            {
                get { return _licenseKey; }
            }


            /// <summary>
            /// Disposes of the resources used by the license
            /// </summary>
            public override void Dispose()
            {
                _licenseKey = null;
                _assemblyPath = null;
            }
        
        }
        #endregion
    }
}
