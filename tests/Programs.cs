using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Runs the built programs under Mono from an install folder whose path holds a backslash, and
	/// reads the registry they write (Mono's registry, under MONO_REGISTRY_PATH).
	/// </summary>
	static class Programs
	{
		public const string SettingsKey = @"SOFTWARE\CydaLix\ZalneFen";

		/// <summary>
		/// Copies the program with its libraries into "&lt;temp&gt;/PINsafe\bin/", so that its install
		/// folder is "&lt;temp&gt;/PINsafe"; returns that install folder.
		/// </summary>
		public static string Install(string exeName)
		{
			string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			string bin = Path.Combine(root, @"PINsafe\bin");
			Directory.CreateDirectory(bin);
			foreach (string file in new[] { exeName, "EvlaBex.dll", "InstallUtils.dll", "Microsoft.Deployment.WindowsInstaller.dll" })
			{
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(bin, file));
			}
			return Path.Combine(root, "PINsafe");
		}

		public static int Run(string exePath, string argument, string workingDirectory = null)
		{
			// Mono splits the arguments as a shell does, so each is quoted to keep its backslashes.
			var start = new ProcessStartInfo("mono", "\"" + exePath + "\" \"" + argument + "\"")
			{
				UseShellExecute = false,
				WorkingDirectory = workingDirectory ?? "",
			};
			using (Process process = Process.Start(start))
			{
				Assert.True(process.WaitForExit(60000), "the program did not end");
				return process.ExitCode;
			}
		}

		public static string WriteSettingsFile(string path, string elements)
		{
			File.WriteAllText(path, "<PINsafeLoginConfig xmlns=\"http://schema.cydalix.com/login\">" + elements + "</PINsafeLoginConfig>");
			return path;
		}

		public static object Value(RegistryKey hive, string keyName, string valueName)
		{
			using (RegistryKey key = hive.OpenSubKey(keyName))
			{
				return key?.GetValue(valueName);
			}
		}

		public static bool Exists(RegistryKey hive, string keyName)
		{
			using (RegistryKey key = hive.OpenSubKey(keyName))
			{
				return key != null;
			}
		}
	}
}
