// Stand-in for msiexec, the host that runs the installer's custom actions: it creates a Session
// on the CustomActionData text and calls the named action on InstallUtils.CustomActions.
// Usage: msiexec.exe InstallCredProv|UninstallCredProv "<CustomActionData>"
using System;
using System.Reflection;
using Microsoft.Deployment.WindowsInstaller;

namespace MsiExec
{
	internal class Program
	{
		private static int Main(string[] args)
		{
			if (args.Length != 2)
			{
				Console.Error.WriteLine("usage: msiexec.exe InstallCredProv|UninstallCredProv \"<CustomActionData>\"");
				return 1;
			}
			MethodInfo action = typeof(InstallUtils.CustomActions).GetMethod(args[0], BindingFlags.Public | BindingFlags.Static);
			if (action == null || !action.IsDefined(typeof(CustomActionAttribute), false))
			{
				Console.Error.WriteLine("No custom action named {0}", args[0]);
				return 1;
			}
			ActionResult result = (ActionResult)action.Invoke(null, new object[] { new Session(args[1]) });
			return result == ActionResult.Success ? 0 : 1;
		}
	}
}
