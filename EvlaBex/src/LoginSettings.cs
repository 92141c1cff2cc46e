using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace EvlaBex
{
	public class LoginSettings : RegistryFolder
	{
        public const string SOFTWARE_KEY = "SOFTWARE";
        public const string SWIVEL_KEY = "CydaLix";
	    public const string CRED_PROV_KEY = "ZalneFen";
		public const string WINLOGON_KEY = SOFTWARE_KEY + "\\" + SWIVEL_KEY + "\\" + CRED_PROV_KEY;

		public const string SERVER = "PINsafeServer";
		public const string PORT = "PINsafePort";
		public const string CONTEXT = "PINsafeContext";
		public const string SECRET = "PINsafeSecret";
		public const string PROTOCOL = "PINsafeProtocol";
		public const string LOGIN_SELECT = "PINsafeLoginSelect";
		public const string LOGIN_ALWAYS = "always";
		public const string LOGIN_REMOTE = "remote";
        public const string LOGIN_DISABLED = "disabled";

        public const string SHOW_TURING = "PINsafeShowTURing";
		public const string ALLOW_MSGINA = "PINsafeAllowDefaultLogin";
        public const string ALLOW_SELF_CERT = "PINsafeAllowSelfCert";
        public const string SHOW_REQUEST_STRING = "PINsafeRequestString";

        public const string DISABLE_FILTER = "PINsafeDisableFilter";

		public const string USE_LOCAL = "PINsafeUseLocalAuth";
		public const string LOCAL_ALWAYS = "always";
		public const string LOCAL_FALLBACK = "fallback";
		public const string LOCAL_NEVER = "never";

		public const string IGNORE_DOMAIN_PREFIX = "PINsafeIgnoreDomain";
		public const string IGNORE_DOMAIN_SUFFIX = "IgnoreDomainSuffix";

		public const string ALLOW_NON_PINSAFE_USERS = "PINsafeAllowUnknownUsers";
		public const string ALLOW_UNKNOWN_OFFLINE = "PINsafeAllowUnknownOffline";

        // Non settings file settings
		private const string INSTALL_DIR = "Directory";
        private const string APP_VERSION = "Version";
        private const string RESOURCE_DLL = "PINsafeResourceDLL";
        private const string BACKGROUNDS_DIR = "PINsafeBackgroundsFolder";
        private const string FONTS_DIR = "PINsafeFontsFolder";
        private const string HELP_URL = "PINsafeHelpUrl";
        private const string REQUIRE_FOR_CRED_UI = "PINsafeRequireForCredUI";
        private const string REQUIRE_FOR_LOCK_SCREEN = "PINsafeRequireForLockScreen";
		private const string CODE_PAGE = "PINsafeCodePage";
		private const string IMAGE_WIDTH_SCALE = "WidthScalePercent";
		private const string IMAGE_HEIGHT_SCALE = "HeightScalePercent";
        private const string CACHE_LOW_COUNT = "PINsafeCacheLowCount";
		private const string LOCKOUT_COUNT = "PINsafeLockoutCount";
        private const string CACHE_SIZE = "PINsafeCacheSize";

        // Individual Settings file settings
        private const string XML_CONFIG_ROOT = "PINsafeLoginConfig";
        private const string XML_CONFIG_NAMESPACE = "http://schema.cydalix.com/login";
        private const string XML_CONFIG_SERVER = "Server";
        private const string XML_CONFIG_PORT = "Port";
        private const string XML_CONFIG_CONTEXT = "Context";
        private const string XML_CONFIG_SECRET = "Secret";
        private const string XML_CONFIG_SECURE = "Secure";
        private const string XML_CONFIG_ALLOWSELFCERT = "AllowSelfCert";
        private const string XML_CONFIG_LOGINSELECT = "LoginSelect";
        private const string XML_CONFIG_SHOWTURING = "ShowTuring";
        private const string XML_CONFIG_SHOWREQUESTSTRING = "ShowRequestString";
        private const string XML_CONFIG_TESTMODE = "TestMode";
        private const string XML_CONFIG_ALLOWDEFAULT = "AllowDefault";
        private const string XML_CONFIG_IGNORE_DOMAIN_PREFIX = "IgnoreDomainPrefix";
        private const string XML_CONFIG_IGNORE_DOMAIN_SUFFIX = "IgnoreDomainSuffix";
        private const string XML_CONFIG_USELOCAL = "PINsafeUseLocalAuth";
        private const string XML_CONFIG_ALLOWUNKNOWNUSERS = "AllowUnknownUsers";
        private const string XML_CONFIG_ALLOWUNKNOWNOFFLINE = "AllowUnknownOffline";
        private const string XML_CONFIG_REQUIRE_FOR_CRED_UI = "RequireForCredUI";
        private const string XML_CONFIG_REQUIRE_FOR_LOCK_SCREEN = "RequireForLockScreen";
        private const string XML_CONFIG_CODE_PAGE = "CodePage";
		private const string XML_IMAGE_WIDTH_SCALE = "WidthScalePercent";
		private const string XML_IMAGE_HEIGHT_SCALE = "HeightScalePercent";
        private const string XML_CACHE_LOW_COUNT = "CacheLowCount";
		private const string XML_LOCKOUT_COUNT = "LockoutCount";
        private const string XML_CACHE_SIZE = "CacheSize";
		
        /// <summary>
        /// Delete all settings from the registry
        /// </summary>
        public static void DeleteSettings()
        {
            // SOFTWARE is opened writable so the parent CydaLix key can be removed once it is
            // empty.
            using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(SOFTWARE_KEY, true))
            {
                if (key != null)
                {
                    bool swivelEmpty = false;
                    using (var subKey = key.OpenSubKey(SWIVEL_KEY, true))
                    {
                        if (subKey != null)
                        {
                            // Passing false means a missing ZalneFen key is not an error, so
                            // uninstall can run repeatedly.
                            subKey.DeleteSubKeyTree(CRED_PROV_KEY, false);
                            subKey.Flush();
                            // DeleteSubKey throws on a key that still has subkeys, so those count
                            // as well as values.
                            swivelEmpty = (subKey.ValueCount == 0 && subKey.SubKeyCount == 0);
                        }
                    }
                    if (swivelEmpty)
                    {
                        // false suppresses the exception if the key has already gone.
                        key.DeleteSubKey(SWIVEL_KEY, false);
                    }
                }
            }
	    }
        
        /// <summary>
        /// Constructor. Opens the settings registry key, creating it if it does not exist
        /// </summary>
        public LoginSettings() 
            : base(WINLOGON_KEY, true, true)
		{
		}

        /// <summary>
		/// sets or gets the pinsafe server name (hostname or IP)
		/// </summary>
		public string Server
		{
			set { this.SetString(SERVER, value); }
			get {return this.GetString(SERVER, "");}
		}

		/// <summary>
		/// sets or gets the pinsafe server port
		/// </summary>
		public string Port
		{
			set { this.SetString(PORT, value); }
			get {return this.GetString(PORT, "8080");}
		}

        /// <summary>
		/// sets or gets the pinsafe server context
		/// </summary>
		public string Context
		{
			set { this.SetString(CONTEXT, value); }
			get {return this.GetString(CONTEXT, "");}
		}

        /// <summary>
		/// sets or gets the pinsafe server secret key
		/// </summary>
		public string Secret
		{
			set { this.SetString(SECRET, value); }
			get {return this.GetString(SECRET, "");}
		}

		/// <summary>
		/// sets or gets whether to use secure protocol
		/// </summary>
		public bool Secure
		{
			set { this.SetBool(PROTOCOL, value); }
			get {return this.GetBool(PROTOCOL, false);}
		}

		/// <summary>
		/// sets or gets whether login is disabled, allowed all the time or only remotely
		/// </summary>
		public string LoginSelect
		{
			set { this.SetString(LOGIN_SELECT, value); }
			// The string is stored as given and not checked against LOGIN_ALWAYS, LOGIN_REMOTE or
			// LOGIN_DISABLED on either set or load.
			get {return this.GetString(LOGIN_SELECT, LOGIN_DISABLED);}
		}

        /// <summary>
		/// sets or gets whether to show the virutal Y=A+B
		/// </summary>
		public bool ShowTuring
		{
			set { this.SetBool(SHOW_TURING, value); }
			get {return this.GetBool(SHOW_TURING, true);}
		}

        /// <summary>
		/// sets or gets whether to show the virutal string
		/// </summary>
		public bool ShowRequestString
		{
			set { this.SetBool(SHOW_REQUEST_STRING, value); }
			get {return this.GetBool(SHOW_REQUEST_STRING, true);}
		}

        /// <summary>
		/// sets or gets whether login username only should use default msgina login
		/// </summary>
		public bool AllowDefault
		{
			set { this.SetBool(ALLOW_MSGINA, value); }
			get {return this.GetBool(ALLOW_MSGINA, false);}
		}

		public bool AllowSelfCert
		{
			set { this.SetBool(ALLOW_SELF_CERT, value); }
			get {return this.GetBool(ALLOW_SELF_CERT, true);}
		}

		/// <summary>
		/// sets or gets whether to disable the network provider filter
		/// </summary>
		public bool TestMode
		{
			// The registry value is PINsafeDisableFilter while the file element is TestMode; both
			// names refer to this one setting.
			set { this.SetBool(DISABLE_FILTER, value); }
			get {return this.GetBool(DISABLE_FILTER, false);}
		}

		/// <summary>
		/// sets or gets whether to use the local pinsafe credentials store
		/// </summary>
		public string UseLocal
		{
			set { this.SetString(USE_LOCAL, value); }
			// Like LoginSelect, any string is accepted; LOCAL_ALWAYS, LOCAL_FALLBACK and
			// LOCAL_NEVER are the named values.
			get {return this.GetString(USE_LOCAL, LOCAL_NEVER);}
		}

		/// <summary>
		/// Sets or gets whether we ignore the domain prefix whens authenticating or just pass it through to pinsafe. 
		/// </summary>
		public bool IgnoreDomainPrefix
		{
			set { SetBool(IGNORE_DOMAIN_PREFIX, value); }
			get { return GetBool(IGNORE_DOMAIN_PREFIX, true); }
		}
		/// <summary>
		/// Sets or gets whether we ignore the domain suffic whens authenticating or just pass it through to pinsafe.
		/// </summary>
		public bool IgnoreDomainSuffix
		{
			set { SetBool(IGNORE_DOMAIN_SUFFIX, value); }
			get { return GetBool(IGNORE_DOMAIN_SUFFIX, true); }
		}
		/// <summary>
		/// If Auto authentication is used with unknown users allow access, which may be handled by other means.
		/// </summary>
		public bool AllowUnknownUsers
		{
			set { this.SetBool(ALLOW_NON_PINSAFE_USERS, value); }
			get { return this.GetBool(ALLOW_NON_PINSAFE_USERS, false); }
		}
		/// <summary>
		/// Allow logins if the server cannot authenticate a user, this is intended for auto authenticating users that the server cannot authenticate (they may have groups disabled)
		/// </summary>
		public bool AllowUnknownOffline
		{
			set { this.SetBool(ALLOW_UNKNOWN_OFFLINE, value); }
			get { return this.GetBool(ALLOW_UNKNOWN_OFFLINE, false); }
		}

		/// <summary>
		/// Returns the directory the products is installed in
		/// </summary>
		public string InstallDir
		{
			set { this.SetString(INSTALL_DIR, value); }
			get { return this.GetString(INSTALL_DIR, ""); }
		}

        /// <summary>
		/// Returns the installed product version
		/// </summary>
		public string AppVersion
		{
			set { this.SetString(APP_VERSION, value); }
			get { return this.GetString(APP_VERSION, ""); }
		}

        /// <summary>
		/// Returns the name of the resource dll
		/// </summary>
		public string ResourceDll
		{
			set { this.SetString(RESOURCE_DLL, value); }
			get { return this.GetString(RESOURCE_DLL, ""); }
		}

        /// <summary>
		/// Returns the backgrounds directory
		/// </summary>
		public string BackgroundsDir
		{
			set { this.SetString(BACKGROUNDS_DIR, value); }
			get { return this.GetString(BACKGROUNDS_DIR, ""); }
		}

        /// <summary>
		/// Returns the fonts directory
		/// </summary>
		public string FontsDir
		{
			set { this.SetString(FONTS_DIR, value); }
			get { return this.GetString(FONTS_DIR, ""); }
		}

        /// <summary>
		/// Returns the help url
        /// </summary>
        public string HelpUrl
        {
            set { this.SetString(HELP_URL, value); }
            get { return this.GetString(HELP_URL, ""); }
        }

        /// <summary>
        /// Returns whether CP is required for cred ui operations, i.e. ctrl-alt-del for lock/unlock
        /// </summary>
        public bool RequireForCredUI
        {
            set { this.SetBool(REQUIRE_FOR_CRED_UI, value); }
			get {return this.GetBool(REQUIRE_FOR_CRED_UI, false);}
		}

        /// <summary>
        /// Returns whether CP is required for the lock screen
        /// </summary>
        public bool RequireForLockScreen
        {
            set { this.SetBool(REQUIRE_FOR_LOCK_SCREEN, value);}
            get { return this.GetBool(REQUIRE_FOR_LOCK_SCREEN, false); }
        }

		/// <summary>
		/// Stored as a DWORD. 0 is the default both here and on import.
		/// </summary>
		public int CodePage
		{
			set { this.SetInt(CODE_PAGE, value); }
			get { return this.GetInt(CODE_PAGE, 0); }
		}

		/// <summary>
		/// Values are percentages, so 100 means unscaled. They are not range-checked on set or on
		/// import.
		/// </summary>
		public int ImageWidthScalePercent
		{
			set { this.SetInt(IMAGE_WIDTH_SCALE, value); }
			get { return this.GetInt(IMAGE_WIDTH_SCALE, 100); }
		}

		public int ImageHeightScalePercent
		{
			set { this.SetInt(IMAGE_HEIGHT_SCALE, value); }
			get { return this.GetInt(IMAGE_HEIGHT_SCALE, 100); }
		}

		/// <summary>
		/// LoadFromFile limits this to 2..100, but the setter itself accepts any value.
		/// </summary>
		public int CacheSize
		{
			set { this.SetInt(CACHE_SIZE, value); }
			get { return this.GetInt(CACHE_SIZE, 10);}
		}

        public int CacheLowCount
        {
            set { this.SetInt(CACHE_LOW_COUNT, value); }
            get { return this.GetInt(CACHE_LOW_COUNT, 5); }
        }

		public int LockoutCount
		{
			set { this.SetInt(LOCKOUT_COUNT, value); }
			// Default 0 here, but 10 when imported from a file that omits the element.
			get { return this.GetInt(LOCKOUT_COUNT, 0); }
		}

        /// <summary>
        /// Save all the settings in the registry to a new file
        /// </summary>
        public void SaveToFile(string filename)
        {
            using (StreamWriter fileWriter = new StreamWriter(filename))
            {
                // CloseOutput is false, so the StreamWriter's using block owns and closes the
                // file. The explicit Flush below is needed to push buffered XML into the stream
                // before that happens.
                XmlWriter w = XmlWriter.Create(fileWriter, new XmlWriterSettings() { Indent = true, CloseOutput = false });
                w.WriteStartDocument();
                // The root element is written with the namespace; LoadFromFile reads children in
                // whatever namespace the root carries.
                w.WriteStartElement(XML_CONFIG_ROOT, XML_CONFIG_NAMESPACE);
                w.WriteElementString(XML_CONFIG_SERVER, Server);
                w.WriteElementString(XML_CONFIG_PORT, Port);
                w.WriteElementString(XML_CONFIG_CONTEXT, Context);
                w.WriteElementString(XML_CONFIG_SECRET, Secret);
                // Booleans are written as "True"/"False" by bool.ToString, which bool.TryParse on
                // import accepts case-insensitively. The registry stores them differently, as
                // "1"/"0".
                w.WriteElementString(XML_CONFIG_SECURE, Secure.ToString());
                w.WriteElementString(XML_CONFIG_ALLOWSELFCERT, AllowSelfCert.ToString());
                w.WriteElementString(XML_CONFIG_LOGINSELECT, LoginSelect);
                w.WriteElementString(XML_CONFIG_SHOWTURING, ShowTuring.ToString());
                w.WriteElementString(XML_CONFIG_SHOWREQUESTSTRING, ShowRequestString.ToString());
                w.WriteElementString(XML_CONFIG_TESTMODE, TestMode.ToString());
                w.WriteElementString(XML_CONFIG_ALLOWDEFAULT, AllowDefault.ToString());
                w.WriteElementString(XML_CONFIG_USELOCAL, UseLocal);
                w.WriteElementString(XML_CONFIG_IGNORE_DOMAIN_PREFIX, IgnoreDomainPrefix.ToString());
                w.WriteElementString(XML_CONFIG_IGNORE_DOMAIN_SUFFIX, IgnoreDomainSuffix.ToString());
                w.WriteElementString(XML_CONFIG_ALLOWUNKNOWNUSERS, AllowUnknownUsers.ToString());
                w.WriteElementString(XML_CONFIG_ALLOWUNKNOWNOFFLINE, AllowUnknownOffline.ToString());
                w.WriteElementString(XML_CONFIG_REQUIRE_FOR_CRED_UI, RequireForCredUI.ToString());
                w.WriteElementString(XML_CONFIG_REQUIRE_FOR_LOCK_SCREEN, RequireForLockScreen.ToString());
                // Invariant culture keeps the numbers parseable by int.TryParse on import
                // regardless of the machine's locale settings.
                w.WriteElementString(XML_CONFIG_CODE_PAGE, CodePage.ToString(CultureInfo.InvariantCulture));
                w.WriteElementString(XML_IMAGE_WIDTH_SCALE, ImageWidthScalePercent.ToString(CultureInfo.InvariantCulture));
                w.WriteElementString(XML_IMAGE_HEIGHT_SCALE, ImageHeightScalePercent.ToString(CultureInfo.InvariantCulture));
                w.WriteElementString(XML_CACHE_SIZE, CacheSize.ToString(CultureInfo.InvariantCulture));
                w.WriteElementString(XML_CACHE_LOW_COUNT, CacheLowCount.ToString(CultureInfo.InvariantCulture));
                w.WriteElementString(XML_LOCKOUT_COUNT, LockoutCount.ToString(CultureInfo.InvariantCulture));
                w.WriteEndElement();
                w.Flush();
            }
        }

        /// <summary>
        /// Load all the settings from file into the registry
        /// </summary>
        public void LoadFromFile(string filename)
        {
            using (StreamReader fileReader = new StreamReader(filename))
            {
                string xmlString = fileReader.ReadToEnd();
                var doc = new XmlDocument();
                // With the resolver cleared, external DTDs and entities are not fetched while
                // parsing the imported file.
                doc.XmlResolver = null;
                doc.LoadXml(xmlString);

                var root = doc.DocumentElement;
                if (root == null)
                {
                    throw new XmlException("Empty Document");
                }

                // Elements are looked up in the root's own namespace, so files written with or
                // without XML_CONFIG_NAMESPACE both load, as long as child elements share the
                // root's namespace.
                var ns = root.NamespaceURI;
                Server = GetElementValue(root, ns, XML_CONFIG_SERVER, "");
                Port = GetElementValue(root, ns, XML_CONFIG_PORT, "8080");
                // Import defaults differ from the registry getters for Context ("pinsafe" vs ""),
                // Secure (true vs false) and ShowRequestString (false vs true). A file missing
                // these elements therefore changes the stored value, not just keeps the getter
                // default.
                Context = GetElementValue(root, ns, XML_CONFIG_CONTEXT, "pinsafe");
                Secret = GetElementValue(root, ns, XML_CONFIG_SECRET, "");
                Secure = GetElementBool(root, ns, XML_CONFIG_SECURE, true);
                AllowSelfCert = GetElementBool(root, ns, XML_CONFIG_ALLOWSELFCERT, true);
                LoginSelect = GetElementValue(root, ns, XML_CONFIG_LOGINSELECT, LOGIN_DISABLED);
                ShowTuring = GetElementBool(root, ns, XML_CONFIG_SHOWTURING, true);
                ShowRequestString = GetElementBool(root, ns, XML_CONFIG_SHOWREQUESTSTRING, false);
                TestMode = GetElementBool(root, ns, XML_CONFIG_TESTMODE, false);
                AllowDefault = GetElementBool(root, ns, XML_CONFIG_ALLOWDEFAULT, false);
                UseLocal = GetElementValue(root, ns, XML_CONFIG_USELOCAL, LOCAL_NEVER);
                IgnoreDomainPrefix = GetElementBool(root, ns, XML_CONFIG_IGNORE_DOMAIN_PREFIX, true);
                IgnoreDomainSuffix = GetElementBool(root, ns, XML_CONFIG_IGNORE_DOMAIN_SUFFIX, true);
                AllowUnknownUsers = GetElementBool(root, ns, XML_CONFIG_ALLOWUNKNOWNUSERS, false);
                AllowUnknownOffline = GetElementBool(root, ns, XML_CONFIG_ALLOWUNKNOWNOFFLINE, false);
                RequireForCredUI = GetElementBool(root, ns, XML_CONFIG_REQUIRE_FOR_CRED_UI, false);
                RequireForLockScreen = GetElementBool(root, ns, XML_CONFIG_REQUIRE_FOR_LOCK_SCREEN, false);
                CodePage = GetElementInt(root, ns, XML_CONFIG_CODE_PAGE, 0);
                ImageWidthScalePercent = GetElementInt(root, ns, XML_IMAGE_WIDTH_SCALE, 100);
                ImageHeightScalePercent = GetElementInt(root, ns, XML_IMAGE_HEIGHT_SCALE, 100);
                CacheSize = GetElementInt(root, ns, XML_CACHE_SIZE, 10);
                // Out-of-range cache sizes are replaced rather than clamped: a file value of 1 or
                // 500 becomes 10, not 2 or 100. The check reads back through the registry, so it
                // sees the value just written.
                if (CacheSize < 2 || CacheSize > 100 )
                {
                    CacheSize = 10;
                }
                CacheLowCount = GetElementInt(root, ns, XML_CACHE_LOW_COUNT, 5);
                // Same rule as the cache size: anything outside 2..100 resets to 5. No relation to
                // CacheSize is enforced, so a low count above the cache size is stored as given.
                if (CacheLowCount < 2 || CacheLowCount > 100)
                {
                    CacheLowCount = 5;
                }
                // The file default here is 10 while the registry getter defaults to 0, so
                // importing a file that lacks LockoutCount writes 10, not what the registry would
                // have shown. Negative values become 0; there is no upper limit.
                LockoutCount = GetElementInt(root, ns, XML_LOCKOUT_COUNT, 10);
                if (LockoutCount < 0)
                {
                    LockoutCount = 0;
                }
            }
        }

        /// <summary>
        /// returns a int setting from a settings file element or a default value if missing, empty or if the element is missing entirely
        /// </summary>
        private static int GetElementInt(XmlElement settingsElem, string ns, string elemName, int defInt)
        {
            if (!int.TryParse(GetElementValue(settingsElem, ns, elemName, defInt.ToString(CultureInfo.InvariantCulture)), out int value))
            {
                value = defInt;
            }
            return value;
        }

        /// <summary>
        /// returns a bool setting from a settings file elementor a default value if missing, empty or if the element is missing entirely
        /// </summary>
        private static bool GetElementBool(XmlElement settingsElem, string ns, string elemName, bool defaultBool)
        {
            if (!bool.TryParse(GetElementValue(settingsElem, ns, elemName, defaultBool.ToString()), out bool value))
            {
                value = defaultBool;
            }
            return value;
        }

        /// <summary>
        /// returns the value of a settings file element or the default value if missing or empty or if the element is missing entirely
        /// </summary>
        private static string GetElementValue(XmlElement settingsElem, string ns, string elemName, string defaultValue)
        {
            // An element that is present but empty returns "" rather than the default, because
            // only a missing element yields null. The int and bool callers then fall back to their
            // defaults when "" fails to parse, but string settings are stored as empty.
            return settingsElem[elemName, ns]?.InnerText ?? defaultValue;
        }
	}
}
