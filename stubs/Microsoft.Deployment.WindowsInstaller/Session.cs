// Stand-in for Microsoft.Deployment.WindowsInstaller, the Windows Installer's managed custom
// action API, which runs only inside msiexec on Windows. It holds only what
// InstallUtils.CustomActions uses; the session logs to the console.
using System;
using System.Collections.Generic;

namespace Microsoft.Deployment.WindowsInstaller
{
	public enum ActionResult
	{
		Success,
		Failure
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class CustomActionAttribute : Attribute
	{
	}

	/// <summary>
	/// The data handed to a deferred custom action, as "Key=Value;Key=Value" text.
	/// </summary>
	public sealed class CustomActionData
	{
		private readonly string text;
		private readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public CustomActionData(string text)
		{
			this.text = text ?? "";
			foreach (string pair in this.text.Split(';'))
			{
				int equals = pair.IndexOf('=');
				if (equals > 0)
				{
					values[pair.Substring(0, equals)] = pair.Substring(equals + 1);
				}
			}
		}

		public bool ContainsKey(string key)
		{
			return values.ContainsKey(key);
		}

		public string this[string key]
		{
			get { return values[key]; }
		}

		public override string ToString()
		{
			return text;
		}
	}

	public class Session
	{
		public Session(string customActionData)
		{
			CustomActionData = new CustomActionData(customActionData);
		}

		public CustomActionData CustomActionData { get; private set; }

		public void Log(string msg)
		{
			Console.Out.WriteLine(msg);
		}

		public void Log(string format, params object[] args)
		{
			Log(string.Format(format, args));
		}
	}
}
