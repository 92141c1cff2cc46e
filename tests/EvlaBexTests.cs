/*
 * Tests LoginSettings file import and export, its defaults and range rules, RegistryFolder's typed
 * reads and key creation, and how DeleteSettings tidies the parent company key. Load clears the
 * registry and imports a document wrapped by Programs.WriteSettingsFile, so every value comes from
 * the file or from the loader's defaults.
 */
using System.IO;
using EvlaBex;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
	public class EvlaBexTests
	{
		private static LoginSettings Load(string elements)
		{
			LoginSettings.DeleteSettings();
			var settings = new LoginSettings();
			settings.LoadFromFile(Programs.WriteSettingsFile(Path.GetTempFileName(), elements));
			return settings;
		}

		[Fact]
		public void LoadFromFileTakesItsOwnDefaultsForMissingElements()
		{
			// An empty element list leaves every value to the loader, giving the defaults asserted
			// below.
			using (LoginSettings settings = Load(""))
			{
				Assert.Equal("", settings.Server);
				Assert.Equal("8080", settings.Port);
				Assert.Equal("pinsafe", settings.Context);
				Assert.True(settings.Secure);
				Assert.False(settings.ShowRequestString);
				Assert.Equal(LoginSettings.LOGIN_DISABLED, settings.LoginSelect);
				Assert.Equal(LoginSettings.LOCAL_NEVER, settings.UseLocal);
				Assert.Equal(10, settings.CacheSize);
				Assert.Equal(5, settings.CacheLowCount);
				Assert.Equal(10, settings.LockoutCount);
			}
		}

		/// <summary>
		/// Worked rows: a cache size and low count of 1 or 101 fall back to 10 and 5, while 2 and
		/// 100 are kept in either order, so the low count may exceed the size. A lockout of -1
		/// becomes 0, and 0, 3 and 5000 are kept.
		/// </summary>
		[Theory]
		[InlineData(1, 1, -1, 10, 5, 0)]
		[InlineData(101, 101, 5000, 10, 5, 5000)]
		[InlineData(2, 100, 0, 2, 100, 0)]
		[InlineData(100, 2, 3, 100, 2, 3)]
		public void LoadFromFileReplacesOutOfRangeCacheAndLockoutCounts(int cacheSize, int lowCount, int lockout, int expectedSize, int expectedLow, int expectedLockout)
		{
			using (LoginSettings settings = Load(string.Format("<CacheSize>{0}</CacheSize><CacheLowCount>{1}</CacheLowCount><LockoutCount>{2}</LockoutCount>", cacheSize, lowCount, lockout)))
			{
				Assert.Equal(expectedSize, settings.CacheSize);
				Assert.Equal(expectedLow, settings.CacheLowCount);
				Assert.Equal(expectedLockout, settings.LockoutCount);
			}
		}

		[Fact]
		public void SaveToFileAndLoadFromFileRoundTrip()
		{
			string file = Path.GetTempFileName();
			// The local-auth value is written under the element name PINsafeUseLocalAuth, as the
			// loader reads it.
			using (LoginSettings settings = Load("<Server>s</Server><Port>9443</Port><Context></Context><Secure>false</Secure><ShowRequestString>true</ShowRequestString><LoginSelect>remote</LoginSelect><PINsafeUseLocalAuth>fallback</PINsafeUseLocalAuth><TestMode>true</TestMode><CodePage>1252</CodePage><WidthScalePercent>150</WidthScalePercent><HeightScalePercent>120</HeightScalePercent><CacheSize>30</CacheSize><LockoutCount>4</LockoutCount>"))
			{
				settings.SaveToFile(file);
			}
			// Load("") resets every value to its default first, so each assert below can pass only
			// through the file.
			using (LoginSettings settings = Load(""))
			{
				settings.LoadFromFile(file);
				Assert.Equal("s", settings.Server);
				Assert.Equal("9443", settings.Port);
				// An empty Context is kept as empty rather than replaced by the "pinsafe" default.
				Assert.Equal("", settings.Context);
				Assert.False(settings.Secure);
				Assert.True(settings.ShowRequestString);
				Assert.Equal("remote", settings.LoginSelect);
				Assert.Equal("fallback", settings.UseLocal);
				Assert.True(settings.TestMode);
				Assert.Equal(1252, settings.CodePage);
				Assert.Equal(150, settings.ImageWidthScalePercent);
				Assert.Equal(120, settings.ImageHeightScalePercent);
				Assert.Equal(30, settings.CacheSize);
				Assert.Equal(4, settings.LockoutCount);
			}
		}

		[Fact]
		public void RegistryFolderReadsOnlyAStringOneAsTrueAndStringOrDwordNumbersAsInts()
		{
			using (RegistryFolder folder = RegistryFolder.FolderFromLocalMachine(@"SOFTWARE\RegistryFolderTests"))
			{
				folder.SetString("one", "1");
				folder.SetString("True", "True");
				folder.SetInt("dword", 1);
				folder.SetString("ten", "10");
				folder.SetString("text", "ten");

				// Only the string "1" reads as true; the string "True" reads as false even when
				// the default is true.
				Assert.True(folder.GetBool("one", false));
				Assert.False(folder.GetBool("True", true));
				Assert.False(folder.GetBool("missing", false));
				Assert.True(folder.GetBool("missing", true));
				// Integers are read from a DWORD or from a numeric string; non-numeric text and a
				// missing value both give the default.
				Assert.Equal(1, folder.GetInt("dword", 7));
				Assert.Equal(10, folder.GetInt("ten", 7));
				Assert.Equal(7, folder.GetInt("text", 7));
				Assert.Equal(7, folder.GetInt("missing", 7));
			}
		}

		[Fact]
		public void RegistryFolderCreatesAMissingKeyOnlyWhenAskedTo()
		{
			// With these arguments neither missing key is created, the folder reports itself
			// invalid, and the asserts below confirm nothing was left behind.
			using (RegistryFolder folder = RegistryFolder.FolderFromClasses(@"CLSID\{RegistryFolderTests}", true, false)) Assert.False(folder.Valid);
			using (RegistryFolder folder = RegistryFolder.FolderFromUser(@"SOFTWARE\RegistryFolderTests", true, false)) Assert.False(folder.Valid);
			Assert.False(Programs.Exists(Registry.ClassesRoot, @"CLSID\{RegistryFolderTests}"));
			Assert.False(Programs.Exists(Registry.CurrentUser, @"SOFTWARE\RegistryFolderTests"));
		}

		[Fact]
		public void DeleteSettingsRemovesTheCompanyKeyOnlyWhenItHoldsNothingElse()
		{
			// Setting Server writes the settings key. With nothing else under the company key,
			// DeleteSettings removes the company key too.
			using (var settings = new LoginSettings()) settings.Server = "x";
			LoginSettings.DeleteSettings();
			Assert.False(Programs.Exists(Registry.LocalMachine, @"SOFTWARE\CydaLix"));

			using (var settings = new LoginSettings()) settings.Server = "x";
			// An extra value keeps the company key alive, and only the settings key goes.
			using (RegistryKey company = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\CydaLix", true)) company.SetValue("Other", "kept");
			LoginSettings.DeleteSettings();
			Assert.False(Programs.Exists(Registry.LocalMachine, Programs.SettingsKey));
			Assert.Equal("kept", Programs.Value(Registry.LocalMachine, @"SOFTWARE\CydaLix", "Other"));

			using (RegistryKey software = Registry.LocalMachine.OpenSubKey("SOFTWARE", true)) software.DeleteSubKeyTree("CydaLix");
			// Called again with nothing left, DeleteSettings is expected to complete without
			// throwing.
			LoginSettings.DeleteSettings();

			using (var settings = new LoginSettings()) settings.Server = "x";
			// A sibling subkey also keeps the company key.
			Registry.LocalMachine.CreateSubKey(@"SOFTWARE\CydaLix\Other").Close();
			LoginSettings.DeleteSettings();
			Assert.False(Programs.Exists(Registry.LocalMachine, Programs.SettingsKey));
			Assert.True(Programs.Exists(Registry.LocalMachine, @"SOFTWARE\CydaLix\Other"));
			using (RegistryKey software = Registry.LocalMachine.OpenSubKey("SOFTWARE", true)) software.DeleteSubKeyTree("CydaLix");
		}
	}
}
