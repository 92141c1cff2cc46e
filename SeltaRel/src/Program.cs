/*
 * Reads the command line to either install or uninstall a credential provider, and returns 0 on
 * success or 1 on failure or cancel. An argument starting with "-u" chooses uninstall. Any
 * argument that doesn't start with a dash may become the settings file used by the install.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SeltaRel {
	internal class Program {
		private static int Main(string[] args) {
			// clean args
			bool fUninstall = false;
			bool deleteSettings = false;

			string installerPath = Application.ExecutablePath;

			string settingsFileName = null;

			if (args != null && args.Length > 0) {
				// Arguments shorter than two characters are dropped, including a one-character
				// settings file name.
				foreach (string arg in args.Where(arg => arg != null && arg.Length > 1)) {
					if (arg.StartsWith("-")) {
						switch (Char.ToLower(arg[1])) {
							case 'u': // uninstall flag
								fUninstall = true;
								// "-uf" deletes settings without asking, while "-ux" or any other
								// third character keeps them without asking. Only a bare "-u"
								// shows the prompt.
								if (arg.Length > 2) {
									switch (Char.ToLower(arg[2])) {
										case 'f':
											deleteSettings = true;
											break;
									}
								}
								else {
									DialogResult result = MessageBox.Show("Delete Server Settings?", "Credential Provider Uninstall", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
									if (result == DialogResult.Cancel) {
										return 1;
									}
									deleteSettings = result == DialogResult.Yes;
								}
								break;
							default:
								break;
						}
					}
					else {
						// Only the first non-dash argument is kept, and any later ones are
						// ignored.
						if (settingsFileName == null) {
							settingsFileName = arg;
						}
					}
				}
			}

			// Uninstall never uses the settings file name, and install never uses the
			// delete-settings choice.
			return fUninstall
				? (InstallUtils.CustomActions.UninstallCredentialProvider(deleteSettings, installerPath) ? 0 : 1)
				: (InstallUtils.CustomActions.InstallCredentialProvider(settingsFileName, installerPath) ? 0 : 1);
		}
	}
}
