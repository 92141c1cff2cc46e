/*
 * Checks the configuration program and its forms. One test runs the built PINsafeLoginConfig.exe
 * under Mono with a settings file and reads the registry values it writes. Others build a
 * SettingsForm on a fresh LoginSettings, set controls found by name, click buttons, and check the
 * registry or the status label. The last checks how ScaleForm couples height to width. Each
 * registry test starts with LoginSettings.DeleteSettings, so values left by an earlier test can't
 * satisfy its asserts.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using EvlaBex;
using Microsoft.Win32;
using ScaleForm = PINsafeLoginConfig.ScaleForm;
using SettingsForm = PINsafeLoginConfig.SettingsForm;
using Xunit;

namespace Tests
{
	public class ConfigProgramTests
	{
		private static T Find<T>(Form form, string name) where T : Control
		{
			// Find with true also searches nested containers. Indexing [0] throws when no control
			// has the name, and the cast throws on a control of another type, so a renamed control
			// fails the test at once.
			return (T)form.Controls.Find(name, true)[0];
		}

		[Fact]
		public void ASettingsFileArgumentIsImportedSilently()
		{
			LoginSettings.DeleteSettings();
			string file = Programs.WriteSettingsFile(Path.GetTempFileName(), "<Server>silent.example.com</Server><LockoutCount>3</LockoutCount>");

			// The settings file is passed as the only argument, and exit code 0 is expected
			// without any dialog.
			Assert.Equal(0, Programs.Run(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PINsafeLoginConfig.exe"), file));

			Assert.Equal("silent.example.com", Programs.Value(Registry.LocalMachine, Programs.SettingsKey, "PINsafeServer"));
			// Expected and actual meet as object, so this passes only if the value is stored as an
			// integer, not as the string "3".
			Assert.Equal(3, Programs.Value(Registry.LocalMachine, Programs.SettingsKey, "PINsafeLockoutCount"));
		}

		[Fact]
		public void SaveWritesTheWindowsControlsToTheRegistry()
		{
			LoginSettings.DeleteSettings();
			using (var settings = new LoginSettings())
			using (var form = new SettingsForm(settings))
			{
				form.Show();
				// The registry was just emptied, so "8080" here is the form's default port.
				Assert.Equal("8080", Find<TextBox>(form, "txtPort").Text);
				Find<TextBox>(form, "txtServer").Text = "window.example.com";
				Find<ComboBox>(form, "cmbLoginSelect").Text = LoginSettings.LOGIN_REMOTE;
				Find<ComboBox>(form, "cmbUseLocal").Text = LoginSettings.LOCAL_FALLBACK;
				Find<NumericUpDown>(form, "numCacheSize").Value = 25;
				Find<NumericUpDown>(form, "numLockoutCount").Value = 4;
				// The test expects the test-mode box to be saved as the string "1" under
				// PINsafeDisableFilter, and the TURing box as "0".
				Find<CheckBox>(form, "chkTestMode").Checked = true;
				Find<CheckBox>(form, "chkShowTuring").Checked = false;
				// The asserts below run after the form is disposed, so they see only what this
				// click wrote to the registry.
				Find<Button>(form, "btnSave").PerformClick();
			}

			Assert.Equal("window.example.com", Programs.Value(Registry.LocalMachine, Programs.SettingsKey, "PINsafeServer"));
			Assert.Equal("remote", Programs.Value(Registry.LocalMachine, Programs.SettingsKey, "PINsafeLoginSelect"));
			Assert.Equal("fallback", Programs.Value(Registry.LocalMachine, Programs.SettingsKey, "PINsafeUseLocalAuth"));
			Assert.Equal(25, Programs.Value(Registry.LocalMachine, Programs.SettingsKey, "PINsafeCacheSize"));
			Assert.Equal(4, Programs.Value(Registry.LocalMachine, Programs.SettingsKey, "PINsafeLockoutCount"));
			Assert.Equal("1", Programs.Value(Registry.LocalMachine, Programs.SettingsKey, "PINsafeDisableFilter"));
			Assert.Equal("0", Programs.Value(Registry.LocalMachine, Programs.SettingsKey, "PINsafeShowTURing"));
		}

		[Fact]
		public void TheUserCacheShowsItsStringsAndLockAndIsUnlockedAndDeleted()
		{
			// The path CredentialCache builds: CommonApplicationData, "\PINsafeGINA", then
			// "\PINsafe_<user>.cache"; each record is an int deleted flag and 64 UTF-16 characters.
			string cacheFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PINsafeGINA\PINsafe_cachetest.cache";
			using (var writer = new BinaryWriter(File.Create(cacheFile)))
			{
				// Three records follow this count, and the middle one is flagged deleted, so the
				// status below expects 2 strings.
				writer.Write(3L);
				foreach (int deleted in new[] { 0, 1, 0 })
				{
					writer.Write(deleted);
					writer.Write(Encoding.Unicode.GetBytes("1234567890".PadRight(64, '\0')));
				}
			}
			LoginSettings.DeleteSettings();
			using (var settings = new LoginSettings())
			using (var form = new SettingsForm(settings))
			{
				// This is set before Show, and with it at 3 the test expects the status to read
				// "locked out".
				settings.LockoutCount = 3;
				form.Show();
				Label status = Find<Label>(form, "lblCacheStatus");
				// The file above is named in lowercase, so the test expects "CacheTest" to be
				// matched to it as lowercase.
				Find<TextBox>(form, "txtCacheUser").Text = "CacheTest";

				Find<Button>(form, "btnCacheStatus").PerformClick();
				Assert.Equal("2 strings cached, lock count 3, locked out", status.Text);

				// Unlock is expected to reset the lock count to 0 and keep both cached strings.
				Find<Button>(form, "btnUnlock").PerformClick();
				Assert.Equal("2 strings cached, lock count 0, not locked", status.Text);

				Find<Button>(form, "btnDeleteCache").PerformClick();
				Assert.Equal("No cache for this user", status.Text);
				// Deleting the cache removes the file itself, not just its records.
				Assert.False(File.Exists(cacheFile));
				form.Close();
			}
		}

		[Fact]
		public void ScaleFormHeightFollowsWidthWhileTheAspectRatioIsKept()
		{
			using (var form = new ScaleForm())
			{
				form.ImageWidthScale = 150;
				form.ImageHeightScale = 80;
				// While the aspect box is clear, setting the height leaves it independent of the
				// width.
				Assert.Equal(80, form.ImageHeightScale);

				Find<CheckBox>(form, "chkAspectRatio").Checked = true;
				// Checking the box copies the current width (150) onto the height.
				Assert.Equal(150, form.ImageHeightScale);

				form.ImageScale = 200;
				// ImageScale sets width and height together.
				Assert.Equal(200, form.ImageWidthScale);
				Assert.Equal(200, form.ImageHeightScale);
			}
		}
	}
}
