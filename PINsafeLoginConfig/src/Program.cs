/*
 * Entry point that either imports a settings file named on the command line or opens the settings
 * form. When there are no arguments, the form edits the same LoginSettings object. Every failure
 * path ends in an error message box rather than an unhandled exception. The LoginSettings object
 * is disposed when Main finishes.
 */
using System;
using System.Drawing.Text;
using System.IO;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.Win32;
using EvlaBex;

namespace PINsafeLoginConfig
{
    static class Program
    {
        private const string AppName = "PINsafe Login Configuration";

        /// <summary>
        ///   The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main (string[] args)
        {
            Application.EnableVisualStyles ();
            Application.SetCompatibleTextRenderingDefault (false);
            try
            {
                using (EvlaBex.LoginSettings loginSettings = new EvlaBex.LoginSettings ())
                {
                    // An invalid LoginSettings is reported to the user as insufficient
                    // permissions, and nothing else runs.
                    if (loginSettings.Valid)
                    {
                        // When an argument is given, the settings are loaded from the file and no
                        // form is shown.
                        if (args.Length > 0)
                        {
                            string fileName = args[0];
                            if (File.Exists (fileName))
                            {
                                try
                                {
                                    // A load failure is reported as an invalid file, so the outer
                                    // handler is not reached.
                                    loginSettings.LoadFromFile (fileName);
                                }
                                catch (Exception)
                                {
                                    MessageBox.Show (string.Format ("The settings file \"{0}\" does not appear to be valid", fileName), AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else MessageBox.Show (string.Format ("The settings file \"{0}\" cannot be found", fileName), AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else Application.Run (new SettingsForm (loginSettings));
                    }
                    else MessageBox.Show ("You do not have sufficient permissions to run this application", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception exception)
            {
                // Catches any failure from creating, using or disposing LoginSettings, and shows
                // its message together with the stack trace.
                MessageBox.Show (string.Format ("An error occurred trying to run PINsafe Login Configuration:\n{0}\n{1}", exception.Message, exception.StackTrace), AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
