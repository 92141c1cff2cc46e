/*
 * Tests the install and uninstall paths. SeltaRel.exe is run under Mono from a copied install
 * folder, and the CustomActions methods are called directly with Session objects. Each test checks
 * the registry keys for the COM class, the provider, the filter, the event-log source, the
 * compatibility flag and the settings. The constants name those keys, and Programs reads them back
 * from Mono's registry.
 */
using System;
using System.IO;
using EvlaBex;
using InstallUtils;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
	public class InstallerTests
	{
		/// <summary>
		/// The same GUID appears in the class, provider and filter keys, so all three must change
		/// together.
		/// </summary>
		const string ClassKey = @"CLSID\{09869098-8A60-481e-9322-1A735F00EA01}";
		const string AuthKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Authentication\";
		const string ProviderKey = AuthKey + @"Credential Providers\{09869098-8A60-481e-9322-1A735F00EA01}";
		const string FilterKey = AuthKey + @"Credential Provider Filters\{09869098-8A60-481e-9322-1A735F00EA01}";
		const string EventLogKey = @"SYSTEM\CurrentControlSet\services\eventlog\Application\PINsafeLogin";
		const string AppCompatKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers";

		private static string InstallWithSeltaRel()
		{
			LoginSettings.DeleteSettings();
			// Install puts the executable in "PINsafe\bin" and returns the folder before that
			// backslash. The settings file goes in that folder, not in bin.
			string folder = Programs.Install("SeltaRel.exe");
			Programs.WriteSettingsFile(folder + @"\s.xml", "<Server>auth.example.com</Server><CacheSize>20</CacheSize>");
			// The relative name "s.xml" must be found in the install folder for CacheSize 20 and
			// the server to be imported.
			Assert.Equal(0, Programs.Run(folder + @"\bin/SeltaRel.exe", "s.xml"));
			return folder;
		}

		[Fact]
		public void SeltaRelRegistersTheProviderAndImportsTheSettingsFile()
		{
			string folder = InstallWithSeltaRel();

			Assert.Equal("PINsafeLoginProvider", Programs.Value(Registry.ClassesRoot, ClassKey, null));
			// The DLL paths are expected under the install folder, not under bin.
			Assert.Equal(folder + @"\PINsafeLogin.dll", Programs.Value(Registry.ClassesRoot, ClassKey + @"\InprocServer32", null));
			Assert.Equal("Apartment", Programs.Value(Registry.ClassesRoot, ClassKey + @"\InprocServer32", "ThreadingModel"));
			Assert.Equal("PINsafeLoginProvider", Programs.Value(Registry.LocalMachine, ProviderKey, null));
			Assert.Equal("PINsafeLoginProvider", Programs.Value(Registry.LocalMachine, FilterKey, null));
			Assert.Equal(folder + @"\PINsafeMessages.dll", Programs.Value(Registry.LocalMachine, EventLogKey, "EventMessageFile"));
			Assert.Equal(3, Programs.Value(Registry.LocalMachine, EventLogKey, "TypesSupported"));
			// The compatibility value is named by the full path of the config program.
			Assert.Equal("RUNASADMIN", Programs.Value(Registry.LocalMachine, AppCompatKey, folder + @"\PINsafeLoginConfig.exe"));
			Assert.Equal("auth.example.com", Programs.Value(Registry.LocalMachine, Programs.SettingsKey, "PINsafeServer"));
			Assert.Equal(20, Programs.Value(Registry.LocalMachine, Programs.SettingsKey, "PINsafeCacheSize"));
			Assert.Equal(folder, Programs.Value(Registry.LocalMachine, Programs.SettingsKey, "Directory"));
			Assert.Equal(folder + @"\SwivelResource.dll", Programs.Value(Registry.LocalMachine, Programs.SettingsKey, "PINsafeResourceDLL"));
			Assert.Equal(folder + @"\Docs\Index.htm", Programs.Value(Registry.LocalMachine, Programs.SettingsKey, "PINsafeHelpUrl"));
		}

		[Theory]
		[InlineData("-uf", false)]
		[InlineData("-ux", true)]
		public void SeltaRelUninstallRemovesTheProviderAndDeletesOrKeepsTheSettings(string flag, bool settingsKept)
		{
			string folder = InstallWithSeltaRel();

			// A bare -u would open a dialog, so only three-character flags are used to keep the
			// run unattended.
			Assert.Equal(0, Programs.Run(folder + @"\bin/SeltaRel.exe", flag));

			Assert.False(Programs.Exists(Registry.ClassesRoot, ClassKey));
			Assert.False(Programs.Exists(Registry.LocalMachine, ProviderKey));
			Assert.False(Programs.Exists(Registry.LocalMachine, FilterKey));
			Assert.False(Programs.Exists(Registry.LocalMachine, EventLogKey));
			Assert.Null(Programs.Value(Registry.LocalMachine, AppCompatKey, folder + @"\PINsafeLoginConfig.exe"));
			// The settings key is expected to remain only for -ux.
			Assert.Equal(settingsKept, Programs.Exists(Registry.LocalMachine, Programs.SettingsKey));
		}

		/// <summary>
		/// The Session logs to Console.Out, so output is redirected here. The finally restores the
		/// console even when the assert throws, and the log text is returned for checks.
		/// </summary>
		private static string Captured(Func<ActionResult> action, ActionResult expected)
		{
			TextWriter console = Console.Out;
			var output = new StringWriter();
			Console.SetOut(output);
			try
			{
				Assert.Equal(expected, action());
			}
			finally
			{
				Console.SetOut(console);
			}
			return output.ToString();
		}

		[Fact]
		public void CustomActionsInstallAndUninstallThroughTheSession()
		{
			LoginSettings.DeleteSettings();
			string folder = Programs.Install("SeltaRel.exe");
			Programs.WriteSettingsFile(folder + @"\s.xml", "<Server>first.example.com</Server>");
			string exePath = folder + @"\PINsafeLoginConfig.exe";

			// "Installed=" parses to an empty value, since its '=' sits after the key, so this
			// runs as a first install and imports the file.
			Captured(() => CustomActions.InstallCredProv(new Session("ExePath=" + exePath + ";SettingsFileName=s.xml;Installed=")), ActionResult.Success);
			Assert.Equal("first.example.com", Programs.Value(Registry.LocalMachine, Programs.SettingsKey, "PINsafeServer"));
			Assert.Equal("RUNASADMIN", Programs.Value(Registry.LocalMachine, AppCompatKey, exePath));

			// An upgrade from an msi imports nothing, and so reports no missing settings file.
			Programs.WriteSettingsFile(folder + @"\s.xml", "<Server>second.example.com</Server>");
			// Installed=1 with a Location makes an upgrade: the log names the msi, and the server
			// stays "first.example.com".
			string log = Captured(() => CustomActions.InstallCredProv(new Session("ExePath=" + exePath + ";SettingsFileName=s.xml;Installed=1;Location=" + folder + @"\setup.msi")), ActionResult.Success);
			Assert.Contains("Installing from " + folder + @"\setup.msi.", log);
			Assert.DoesNotContain("cannot be found", log);
			Assert.Equal("first.example.com", Programs.Value(Registry.LocalMachine, Programs.SettingsKey, "PINsafeServer"));

			// The data is the bare path with no '=', so CustomActionData holds no keys and only
			// its ToString text carries the path; uninstall is still expected to succeed and
			// remove the settings.
			Captured(() => CustomActions.UninstallCredProv(new Session(exePath)), ActionResult.Success);
			Assert.False(Programs.Exists(Registry.LocalMachine, ProviderKey));
			Assert.Null(Programs.Value(Registry.LocalMachine, AppCompatKey, exePath));
			Assert.False(Programs.Exists(Registry.LocalMachine, Programs.SettingsKey));
		}

		[Fact]
		public void InstallCredProvFailsWithoutAnExePath()
		{
			// Without an ExePath key the action fails and logs why.
			string log = Captured(() => CustomActions.InstallCredProv(new Session("SettingsFileName=s.xml")), ActionResult.Failure);
			Assert.Contains("no install path provided", log);
		}

		[Fact]
		public void ImportSettingsTakesAFileWithAnEarlyBackslashAsAbsolute()
		{
			LoginSettings.DeleteSettings();
			string folder = Programs.Install("SeltaRel.exe");
			// "\abs.xml" is absolute by the Windows rule; under Mono it is a file of that name in
			// the working folder.
			string workingFolder = Path.GetDirectoryName(folder);
			Programs.WriteSettingsFile(Path.Combine(workingFolder, @"\abs.xml"), "<Server>absolute.example.com</Server>");

			// The working folder is set so that "\abs.xml" resolves to the file just written.
			Assert.Equal(0, Programs.Run(folder + @"\bin/SeltaRel.exe", @"\abs.xml", workingFolder));

			Assert.Equal("absolute.example.com", Programs.Value(Registry.LocalMachine, Programs.SettingsKey, "PINsafeServer"));
		}

		[Theory]
		[InlineData("missing.xml", null, "cannot be found")]
		[InlineData("invalid.xml", "<not closed", "does not appear to be valid")]
		public void ImportSettingsReportsAMissingOrInvalidFileAndStillWritesTheInstallPaths(string fileName, string content, string message)
		{
			LoginSettings.DeleteSettings();
			string folder = Programs.Install("SeltaRel.exe");
			// For the missing case, content is null and no file is written.
			if (content != null) File.WriteAllText(folder + @"\" + fileName, content);

			// This runs in-process, and install is expected to succeed even though the file can't
			// be imported.
			string log = Captured(() => CustomActions.InstallCredentialProvider(fileName, folder + @"\SeltaRel.exe") ? ActionResult.Success : ActionResult.Failure, ActionResult.Success);

			// The reported path is the install folder joined to the relative name. The install
			// folder is taken from folder + "\SeltaRel.exe".
			Assert.Contains("The settings file \"" + folder + @"\" + fileName + "\" " + message, log);
			Assert.Equal(folder, Programs.Value(Registry.LocalMachine, Programs.SettingsKey, "Directory"));
			// Nothing is imported, yet Directory was still written above.
			Assert.Null(Programs.Value(Registry.LocalMachine, Programs.SettingsKey, "PINsafeServer"));
		}
	}
}
