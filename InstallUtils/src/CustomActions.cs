/*
 * Windows Installer custom actions that register or remove a credential provider and its settings,
 * using registry helpers. InstallCredProv reads keyed custom action data, works out the install
 * folder and an optional settings file, then registers the COM class, the provider and filter
 * entries, an event log source and an elevation flag, and finally writes settings.
 * UninstallCredProv removes these in roughly reverse order and always deletes the settings. Each
 * step writes straight to the registry, so a failure midway leaves the earlier steps' entries in
 * place.
 */
using System;
using System.IO;
using System.Reflection;

using Microsoft.Deployment.WindowsInstaller;
using EvlaBex;

namespace InstallUtils
{
	public class CustomActions
	{
		/// <summary>
		/// One GUID serves as the COM class id, the credential provider key and the filter key, so
		/// install and uninstall must use the same constant.
		/// </summary>
		const string FILTER_GUID = "{09869098-8A60-481e-9322-1A735F00EA01}";
		const string CLSID_KEY = @"CLSID\" + FILTER_GUID;
		const string INPROC_SERVER_KEY = CLSID_KEY + @"\InprocServer32";
		const string PROVIDER_NAME = "PINsafeLoginProvider";
		const string PROVIDER_DLL = @"\PINsafeLogin.dll";
		const string APP_COMPAT_KEY = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers";
		const string CONFIG_EXE_NAME = @"\PINsafeLoginConfig.exe";
		const string AUTH_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Authentication\";
		const string CRED_PROVS_KEY = AUTH_KEY + "Credential Providers";
		const string CRED_PROV_FILTERS_KEY = AUTH_KEY + "Credential Provider Filters";
		const string CRED_PROV_KEY = CRED_PROVS_KEY + @"\" + FILTER_GUID;
		const string CRED_PROV_FILTER_KEY = CRED_PROV_FILTERS_KEY + @"\" + FILTER_GUID;
		const string EVENTLOG_APP_KEY = @"SYSTEM\CurrentControlSet\services\eventlog\Application";
		const string EVENTLOG_SUBJECT = "PINsafeLogin";
		const string EVENTLOG_KEY = EVENTLOG_APP_KEY + @"\" + EVENTLOG_SUBJECT;
		const string MESSAGES_FILE = @"\PINsafeMessages.dll";
		const string RESOURCE_DLL = @"\SwivelResource.dll";
		const string BACKGROUNDS_DIR = @"\backgrounds";
		const string FONTS_DIR = @"\fonts";
		const string HELP_URL = @"\Docs\Index.htm";

	    [CustomAction]
	    public static ActionResult InstallCredProv(Session session)
	    {
            CustomActionData data = session.CustomActionData;
            if (!data.ContainsKey("ExePath"))
            {
                session.Log("InstallCredProv failed: no install path provided");
                return ActionResult.Failure;
            }
            // A settings file is only passed on when the "Installed" entry is missing or empty and
            // a file name was supplied. On a repeat run of an installed product it stays null, so
            // ImportSettings only refreshes paths and version and loads no file.
            string configFileName =
                (!(data.ContainsKey("Installed") && !string.IsNullOrEmpty(data["Installed"])) &&
                 data.ContainsKey("SettingsFileName"))
                    ? data["SettingsFileName"]
                    : null;
            if (data.ContainsKey("Location"))
            {
                string msiPath = data["Location"];
                session.Log(string.Format(@"Installing from {0}.", msiPath));
                // The settings file is looked for beside the msi; with no settings file name,
                // configFileName stays null and nothing is imported.
                if (configFileName != null)
                {
                    // An msi at "D:\setup\x.msi" with name "s.xml" gives "D:\setup\s.xml". Its
                    // backslash at index 2 later makes ImportSettings treat it as absolute.
                    configFileName = Path.GetDirectoryName(msiPath) + @"\" + configFileName;
                }
            }
            string exePath = data["ExePath"];
            session.Log(@"Running InstallCredProv(""{0}"", ""{1}"")", configFileName, exePath);
            ActionResult result = InstallCredentialProvider(configFileName, exePath) ? ActionResult.Success : ActionResult.Failure;
            session.Log("InstallCredProv returned {0}", result);
			return result;
	    }

		[CustomAction]
		public static ActionResult UninstallCredProv(Session session)
		{
			bool deleteSettings = true;
			// Unlike install, the whole custom action data string is taken as the exe path rather
			// than a keyed entry.
			string exePath = session.CustomActionData.ToString();
			session.Log(@"Running UninstallCredProv({0}, ""{1}"")", deleteSettings, exePath);
			UninstallCredentialProvider(deleteSettings, exePath);
            return ActionResult.Success;
		}

		public static bool InstallCredentialProvider(string filename, string exePath)
		{
			try
			{
				// "C:\App\Config.exe" gives "C:\App". With no backslash, LastIndexOf returns -1,
				// Substring throws, and the catch turns this into false.
				string installFolder = exePath.Substring(0,exePath.LastIndexOf('\\'));
				RegisterFilterClass(installFolder + PROVIDER_DLL);
				// Any exception stops the sequence at that step. Registry entries already written
				// are not rolled back.
				SetCredentialProvider();
				SetEventLog(installFolder + MESSAGES_FILE);
                SetRunAsAdmin(installFolder + CONFIG_EXE_NAME);
				ImportSettings(installFolder, filename);
				return true;
			}
			catch
			{
				return false;
			}
		}

		public static bool UninstallCredentialProvider(bool deleteSettings, string exePath)
		{
			try
			{
                // This step derives the folder exactly as install does, so the value name matches
                // the one SetRunAsAdmin wrote.
                UnsetRunAsAdmin(exePath.Substring(0, exePath.LastIndexOf('\\')) + CONFIG_EXE_NAME);
				UnregisterEventLog();
				UnregisterCredentialProvider();
				UnregisterFilterClass();
				if (deleteSettings)
				{
					DeleteSettings();
				}
				return true;
			}
			catch
			{
				return false;
			}
		}

		private static void ImportSettings(string installFolder, string filename)
		{
			using (LoginSettings settings = new LoginSettings())
			{
				// If the settings are not valid, nothing is written and only a permissions message
				// is printed.
				if (settings.Valid)
				{
					if (!string.IsNullOrEmpty(filename))
					{
                        // A backslash at index 0–2 means a rooted or drive path ("\\srv\x",
                        // "C:\x") that is kept as it is. No backslash, or a first backslash
                        // further in ("sub\s.xml" at index 3), makes the name relative to the
                        // install folder.
                        if (filename.IndexOf('\\') < 0 || filename.IndexOf('\\') > 2)
						{
							filename = installFolder + "\\" + filename;
						}
						if (File.Exists(filename))
						{
							try
							{
								settings.LoadFromFile(filename);
							}
							catch (Exception)
							{
								Console.Out.WriteLine("The settings file \"{0}\" does not appear to be valid", filename);
							}
						}
						else
						{
							Console.Out.WriteLine("The settings file \"{0}\" cannot be found", filename);
						}
					}
					settings.InstallDir = installFolder;
					// The stored version comes from this assembly, not from the msi.
					settings.AppVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
					settings.ResourceDll = installFolder + RESOURCE_DLL;
					settings.BackgroundsDir = installFolder + BACKGROUNDS_DIR;
					settings.FontsDir = installFolder + FONTS_DIR;
					settings.HelpUrl = installFolder + HELP_URL;
					settings.Save();
					return;
				}
				Console.Out.WriteLine("You do not have sufficient permissions to run this application");
			}
		}

		private static void DeleteSettings()
		{
			LoginSettings.DeleteSettings();
		}

		private static void RegisterFilterClass(string dllPath)
		{
			using (RegistryFolder folder = RegistryFolder.FolderFromClasses(CLSID_KEY, true, true))
			{
				folder.SetDefault(PROVIDER_NAME);
				folder.Save();
			}
			using (RegistryFolder folderInproc = RegistryFolder.FolderFromClasses(INPROC_SERVER_KEY, true, true))
			{
				folderInproc.SetDefault(dllPath);
				// COM in-process server registration: the default value is the DLL path, and the
				// threading model tells COM how to load it.
				folderInproc.SetString("ThreadingModel", "Apartment");
				folderInproc.Save();
			}
		}

		private static void UnregisterFilterClass()
		{
			using (RegistryFolder folder = RegistryFolder.FolderFromClasses("CLSID", true, true))
			{
				folder.DeleteSubFolder(FILTER_GUID, true);
				folder.Save();
			}		
		}

		private static void SetCredentialProvider()
		{
			// Entries under the Windows Credential Providers and Credential Provider Filters keys
			// make the class load as both a provider and a filter.
			using (RegistryFolder providerFolder = RegistryFolder.FolderFromLocalMachine(CRED_PROV_KEY, true, true))
			{
				providerFolder.SetDefault(PROVIDER_NAME);
				providerFolder.Save();
			}
			using (RegistryFolder filterFolder = RegistryFolder.FolderFromLocalMachine(CRED_PROV_FILTER_KEY, true, true))
			{
				filterFolder.SetDefault(PROVIDER_NAME);
				filterFolder.Save();
			}	
		}

		private static void UnregisterCredentialProvider()
		{
			using (RegistryFolder providersFolder = RegistryFolder.FolderFromLocalMachine(CRED_PROVS_KEY, true, true))
			{
				providersFolder.DeleteSubFolder(FILTER_GUID, true);
				providersFolder.Save();
			}
			using (RegistryFolder filtersFolder = RegistryFolder.FolderFromLocalMachine(CRED_PROV_FILTERS_KEY, true, true))
			{
				filtersFolder.DeleteSubFolder(FILTER_GUID, true);
				filtersFolder.Save();
			}
		}

		private static void SetEventLog(string dllPath)
		{
			// The event log source takes its category, event and parameter strings from the
			// messages DLL in the install folder.
			using (RegistryFolder folder = RegistryFolder.FolderFromLocalMachine(EVENTLOG_KEY, true, true))
			{
				folder.SetString("CategoryMessageFile", dllPath);
				folder.SetString("EventMessageFile", dllPath);
				folder.SetString("ParameterMessageFile", dllPath);
				folder.SetInt("CategoryCount", 1);
				folder.SetInt("TypesSupported", 3);
				folder.Save();
			}
		}

		private static void UnregisterEventLog()
		{
			using (RegistryFolder folder = RegistryFolder.FolderFromLocalMachine(EVENTLOG_APP_KEY, true, true))
			{
				folder.DeleteSubFolder(EVENTLOG_SUBJECT, true);
				folder.Save();
			}
		}

		private static void SetRunAsAdmin(string exePath)
		{
			using (RegistryFolder folder = RegistryFolder.FolderFromLocalMachine(APP_COMPAT_KEY, true, true))
			{
				// In the AppCompatFlags Layers key, the value name is the full exe path and
				// "RUNASADMIN" makes Windows start that exe elevated.
				folder.SetString(exePath, "RUNASADMIN");
				folder.Save();
			}
		}

		private static void UnsetRunAsAdmin(string exePath)
		{
			using (RegistryFolder folder = RegistryFolder.FolderFromLocalMachine(APP_COMPAT_KEY, true, true))
			{
                // Only this exe's value is removed, so other programs' compatibility flags under
                // the same key stay intact.
                folder.DeleteValue(exePath);
				folder.Save();
			}
		}
	}
}
