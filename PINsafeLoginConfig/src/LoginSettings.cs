/*
 * Wraps one writable machine registry key that holds the logon provider's settings. Each setting
 * is a property whose getter reads the key with a fallback default and whose setter writes the
 * value straight back. Strings are stored as registry strings and booleans as the strings "1" and
 * "0". SaveToFile reads every property and writes it as one XML element under a namespaced root.
 * LoadFromFile parses such a file and pushes each element through the same setters, so an import
 * changes the registry at once. Valid must be true before any property, Save or file method is
 * used, because they all dereference the key.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using System;
using System.Xml;
using System.IO;

namespace PINsafeLoginConfig
{
    public class LoginSettings
    {
        /// <summary>
        /// Subkey under HKEY_LOCAL_MACHINE that the value-name constants below are read from and
        /// written to. The always/remote/disabled group is the set of string values for
        /// LoginSelect, and the always/fallback/never group is the set for UseLocal.
        /// </summary>
        public const string WINLOGON_KEY = @"SOFTWARE\Swivel Secure\Swivel Credential Provider";
        public const string PINSAFE_SERVER_VALUE = "PINsafeServer";
        public const string PINSAFE_PORT_VALUE = "PINsafePort";
        public const string PINSAFE_CONTEXT_VALUE = "PINsafeContext";
        public const string PINSAFE_SECRET_VALUE = "PINsafeSecret";
        public const string PINSAFE_PROTOCOL_VALUE = "PINsafeProtocol";
        public const string PINSAFE_LOGIN_SELECT_VALUE = "PINsafeLoginSelect";
        public const string PINSAFE_LOGIN_ALWAYS = "always";
        public const string PINSAFE_LOGIN_REMOTE = "remote";
        public const string PINSAFE_LOGIN_DISABLED = "disabled";
        public const string PINSAFE_SHOW_TURING_VALUE = "PINsafeShowTURing";
        public const string PINSAFE_ALLOW_MSGINA_VALUE = "PINsafeAllowDefaultLogin";
        public const string PINSAFE_ALLOW_SELF_CERT_VALUE = "PINsafeAllowSelfCert";
        public const string PINSAFE_SHOW_REQUEST_STRING = "PINsafeRequestString";
        public const string PINSAFE_DISABLE_FILTER = "PINsafeDisableFilter";
        public const string PINSAFE_USE_LOCAL = "PINsafeUseLocalAuth";
        public const string PINSAFE_LOCAL_ALWAYS = "always";
        public const string PINSAFE_LOCAL_FALLBACK = "fallback";
        public const string PINSAFE_LOCAL_NEVER = "never";
        public const string PINSAFE_IGNORE_DOMAIN = "PINsafeIgnoreDomain";
        public const string PINSAFE_ALLOW_NON_PINSAFE_USERS = "PINsafeAllowUnknownUsers";
        public const string PINSAFE_ALLOW_UNKNOWN_OFFLINE = "PINsafeAllowUnknownOffline";

        /// <summary>
        /// Element names for the XML export. On import they are the local names looked up in the
        /// root element's namespace.
        /// </summary>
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
        private const string XML_CONFIG_USELOCAL = "UseLocal";
        private const string XML_CONFIG_IGNOREDOMAIN = "IgnoreDomain";
        private const string XML_CONFIG_ALLOWUNKNOWNUSERS = "AllowUnknownUsers";
        private const string XML_CONFIG_ALLOWUNKNOWNOFFLINE = "AllowUnknownOffline";
        
        /// <summary>
        /// Null when the key could not be opened. Every property reads or writes it directly.
        /// </summary>
        protected RegistryKey _key;

        public LoginSettings()
        {
            try
            {
                // The key is opened writable so the setters can store values. OpenSubKey returns
                // null if the key is absent, and a caller without write access gets an exception
                // that the catch also turns into null.
                _key = Registry.LocalMachine.OpenSubKey(WINLOGON_KEY, true);
            }
            catch (Exception)
            {
                _key = null;
            }
        }

        /// <summary>
        /// Releases the key handle only when the object is collected, because nothing else in the
        /// class closes it.
        /// </summary>
        ~LoginSettings()
        {
            if (_key != null)
            {
                _key.Close();
            }
        }

        public void Save()
        {
            // The setters already write each value on assignment. Flush asks the registry to
            // commit the key's changes to disk now rather than later.
            _key.Flush();
        }

        public string Server
        {
            get
            {
                // A missing value falls back to the empty string. The cast expects the value to be
                // stored as a string rather than as a number.
                return (string) _key.GetValue(PINSAFE_SERVER_VALUE, "");
            }
            set
            {
                _key.SetValue(PINSAFE_SERVER_VALUE, value);
            }
        }

        public string Port
        {
            // The port is kept as text and defaults to "8080" when the value is absent.
            get { return (string) _key.GetValue(PINSAFE_PORT_VALUE, "8080"); }
            set { _key.SetValue(PINSAFE_PORT_VALUE, value); }
        }

        public string Context
        {
            get { return (string) _key.GetValue(PINSAFE_CONTEXT_VALUE, ""); }
            set { _key.SetValue(PINSAFE_CONTEXT_VALUE, value); }
        }

        public string Secret
        {
            get { return (string) _key.GetValue(PINSAFE_SECRET_VALUE, ""); }
            set { _key.SetValue(PINSAFE_SECRET_VALUE, value); }
        }
        public bool Secure
        {
            // Only the exact string "1" reads as true. Anything else, including a missing value,
            // reads as false.
            get { return ((string)_key.GetValue(PINSAFE_PROTOCOL_VALUE, "0")) == "1"; }
            set { _key.SetValue(PINSAFE_PROTOCOL_VALUE, value ? "1" : "0"); }
        }

        /// <summary>
        /// Callers test this before touching other members, since those go through _key without a
        /// null check.
        /// </summary>
        public bool Valid
        {
            get
            {
                if (_key == null)
                    return false;
                return true;
            }
        }

        public string LoginSelect
        {
            get { return (string)_key.GetValue(PINSAFE_LOGIN_SELECT_VALUE, PINSAFE_LOGIN_DISABLED); }
            set { _key.SetValue(PINSAFE_LOGIN_SELECT_VALUE, value); }

        }
        public bool ShowTuring
        {
            // The test is inverted here: any stored text other than "0" counts as true. A missing
            // value or a value like "yes" therefore gives true, while AllowDefault would read
            // "yes" as false.
            get { return ((string)_key.GetValue(PINSAFE_SHOW_TURING_VALUE, "1")) != "0"; }
            set { _key.SetValue(PINSAFE_SHOW_TURING_VALUE, value ? "1" : "0"); }
        }

        public bool ShowRequestString
        {
            get { return ((string)_key.GetValue(PINSAFE_SHOW_REQUEST_STRING, "1")) != "0"; }
            set { _key.SetValue(PINSAFE_SHOW_REQUEST_STRING, value ? "1" : "0"); }
        }

        public bool AllowDefault
        {
            get { return ((string)_key.GetValue(PINSAFE_ALLOW_MSGINA_VALUE, "0")) == "1"; }
            set { _key.SetValue(PINSAFE_ALLOW_MSGINA_VALUE, value ? "1" : "0"); }
        }

        public bool AllowSelfCert
        {
            get { return ((string)_key.GetValue(PINSAFE_ALLOW_SELF_CERT_VALUE, "1")) != "0"; }
            set { _key.SetValue(PINSAFE_ALLOW_SELF_CERT_VALUE, value ? "1" : "0"); }
        }

        public bool TestMode
        {
            get { return ((string)_key.GetValue(PINSAFE_DISABLE_FILTER, "0")) == "1"; }
            set { _key.SetValue(PINSAFE_DISABLE_FILTER, value ? "1" : "0"); }
        }

        public string UseLocal
        {
            // Returns the stored string unchecked, defaulting to the "never" value when absent.
            get { return (string)_key.GetValue(PINSAFE_USE_LOCAL, PINSAFE_LOCAL_NEVER); }
            set { _key.SetValue(PINSAFE_USE_LOCAL, value); }
        }

        public bool IgnoreDomain
        {
            // Defaults to true when missing, but unlike ShowTuring a stored "yes" still reads as
            // false because it compares with "1".
            get { return ((string)_key.GetValue(PINSAFE_IGNORE_DOMAIN, "1")) == "1"; }
            set { _key.SetValue(PINSAFE_IGNORE_DOMAIN, value ? "1" : "0"); }
        }

        public bool AllowUnknownUsers
        {
            get { return ((string)_key.GetValue(PINSAFE_ALLOW_NON_PINSAFE_USERS, "0")) == "1"; }
            set { _key.SetValue(PINSAFE_ALLOW_NON_PINSAFE_USERS, value ? "1" : "0"); }
        }

        public bool AllowUnknownOffline
        {
            get { return ((string)_key.GetValue(PINSAFE_ALLOW_UNKNOWN_OFFLINE, "0")) == "1"; }
            set { _key.SetValue(PINSAFE_ALLOW_UNKNOWN_OFFLINE, value ? "1" : "0"); }
        }

        public void SaveToFile(string filename)
        {
            // The StreamWriter overwrites any existing file and writes UTF-8. Disposing it at the
            // end of the block closes the file.
            using (StreamWriter sw = new StreamWriter(filename))
            {
                // CloseOutput is false, so the using block owns the stream, not the XmlWriter. The
                // XmlWriter itself is never disposed, which is why the Flush below must run before
                // the stream closes or the buffered XML would be lost.
                XmlWriter xmlsw = XmlWriter.Create(sw, new XmlWriterSettings { Indent = true, CloseOutput = false });
                xmlsw.WriteStartDocument();
                xmlsw.WriteStartElement(XML_CONFIG_ROOT, XML_CONFIG_NAMESPACE);
                xmlsw.WriteElementString(XML_CONFIG_SERVER, Server);
                xmlsw.WriteElementString(XML_CONFIG_PORT, Port);
                xmlsw.WriteElementString(XML_CONFIG_CONTEXT, Context);
                xmlsw.WriteElementString(XML_CONFIG_SECRET, Secret);
                // bool.ToString gives "True" or "False", which bool.TryParse reads back
                // case-insensitively on import.
                xmlsw.WriteElementString(XML_CONFIG_SECURE, Secure.ToString());
                xmlsw.WriteElementString(XML_CONFIG_ALLOWSELFCERT, AllowSelfCert.ToString());
                xmlsw.WriteElementString(XML_CONFIG_LOGINSELECT, LoginSelect);
                xmlsw.WriteElementString(XML_CONFIG_SHOWTURING, ShowTuring.ToString());
                xmlsw.WriteElementString(XML_CONFIG_SHOWREQUESTSTRING, ShowRequestString.ToString());
                xmlsw.WriteElementString(XML_CONFIG_TESTMODE, TestMode.ToString());
                xmlsw.WriteElementString(XML_CONFIG_ALLOWDEFAULT, AllowDefault.ToString());
                xmlsw.WriteElementString(XML_CONFIG_USELOCAL, UseLocal);
                xmlsw.WriteElementString(XML_CONFIG_IGNOREDOMAIN, IgnoreDomain.ToString());
                xmlsw.WriteElementString(XML_CONFIG_ALLOWUNKNOWNUSERS, AllowUnknownUsers.ToString());
                xmlsw.WriteElementString(XML_CONFIG_ALLOWUNKNOWNOFFLINE, AllowUnknownOffline.ToString());
                xmlsw.WriteEndElement();
                xmlsw.Flush();
            }
        }

        public void LoadFromFile(string filename)
        {
            using (StreamReader sr = new StreamReader(filename))
            {
                // The whole file is read into memory and parsed as a string, so the file's byte
                // encoding is decided by the StreamReader rather than by the XML declaration.
                string fileData = sr.ReadToEnd();
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, DTDs or external entities referenced by the file are not
                // fetched while parsing.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(fileData);

                XmlElement settingsElem = xmlDoc.DocumentElement;

                if (settingsElem == null)
                {
                    throw new XmlException("Empty Document");
                }

                // Lookups use whatever namespace the root carries. A file without the namespace
                // still loads, as long as its children share the root's namespace.
                string nsUri = settingsElem.NamespaceURI;

                // Each setter writes to the registry immediately, so if a later line throws, the
                // earlier values stay changed. Missing elements take the defaults given here,
                // which need not match the getter defaults. For example, a file without Context
                // stores a non-empty name, and one without Secure stores true.
                Server = GetElementValue(settingsElem, nsUri, XML_CONFIG_SERVER, "");
                Port = GetElementValue(settingsElem, nsUri, XML_CONFIG_PORT, "8080");
                Context = GetElementValue(settingsElem, nsUri, XML_CONFIG_CONTEXT, "pinsafe");
                Secret = GetElementValue(settingsElem, nsUri, XML_CONFIG_SECRET, "");
                Secure = GetElementBool(settingsElem, nsUri, XML_CONFIG_SECURE, true);
                AllowSelfCert = GetElementBool(settingsElem, nsUri, XML_CONFIG_ALLOWSELFCERT, true);
                LoginSelect = GetElementValue(settingsElem, nsUri, XML_CONFIG_LOGINSELECT, PINSAFE_LOGIN_DISABLED);
                ShowTuring = GetElementBool(settingsElem, nsUri, XML_CONFIG_SHOWTURING, true);
                ShowRequestString = GetElementBool(settingsElem, nsUri, XML_CONFIG_SHOWREQUESTSTRING, false);
                TestMode = GetElementBool(settingsElem, nsUri, XML_CONFIG_TESTMODE, false);
                AllowDefault = GetElementBool(settingsElem, nsUri, XML_CONFIG_ALLOWDEFAULT, false);
                UseLocal = GetElementValue(settingsElem, nsUri, XML_CONFIG_USELOCAL, PINSAFE_LOCAL_NEVER);
                IgnoreDomain = GetElementBool(settingsElem, nsUri, XML_CONFIG_IGNOREDOMAIN, true);
                AllowUnknownUsers = GetElementBool(settingsElem, nsUri, XML_CONFIG_ALLOWUNKNOWNUSERS, false);
                AllowUnknownOffline = GetElementBool(settingsElem, nsUri, XML_CONFIG_ALLOWUNKNOWNOFFLINE, false);
            }
        }

        private static bool GetElementBool(XmlElement settingsElem, string ns, string elemName, bool defaultBool)
        {
            // The default is passed through as text, so a missing element parses back to
            // defaultBool. Text that is not true or false also falls back to defaultBool. For
            // example, <TestMode>1</TestMode> with default false gives false.
            string boolStr = GetElementValue(settingsElem, ns, elemName, defaultBool.ToString());
            bool retVal;
            if (!bool.TryParse(boolStr, out retVal)) retVal = defaultBool;

            return retVal;
        }

        private static string GetElementValue(XmlElement settingsElem, string ns, string elemName, string defaultValue)
        {
            // The two-argument indexer returns the first direct child element with this local name
            // in namespace ns, or null if there is none.
            XmlElement ele = settingsElem[elemName, ns];

            if (ele != null)
            {
                // An element that is present but empty yields "", not the default.
                return ele.InnerText;
            }

            return defaultValue;
        }
    }
}
