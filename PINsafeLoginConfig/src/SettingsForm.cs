/*
 * Lets the user edit the login settings object passed in by the caller. The constructor loads the
 * fixed choices into the two combo boxes and copies the current values into the controls. Save
 * copies the controls back, persists them and closes the form. Import, Export and the scale dialog
 * all act on that same settings object. The user cache group looks up a cache by the typed user
 * name and, after a query, unlock or delete, rewrites the status label.
 */
using System;
using System.Windows.Forms;

namespace PINsafeLoginConfig
{
    public partial class SettingsForm : Form
    {
        /// <summary>
        /// Two filter entries; the first, XML files, is selected by default in both file dialogs.
        /// </summary>
        private const string FileFilter = "Settings files (*.xml)|*.xml|All files (*.*)|*.*";

        /// <summary>
        /// The same instance that Program creates and disposes once Application.Run returns.
        /// </summary>
        private readonly EvlaBex.LoginSettings settings;

        public SettingsForm (EvlaBex.LoginSettings settings)
        {
            InitializeComponent ();
            this.settings = settings;
            // Items are added before ShowSettings so that setting Text can select a matching
            // entry. The boxes keep the default DropDown style, so a stored value not in the list
            // still shows as typed text.
            cmbLoginSelect.Items.AddRange (new object[] { EvlaBex.LoginSettings.LOGIN_ALWAYS, EvlaBex.LoginSettings.LOGIN_REMOTE, EvlaBex.LoginSettings.LOGIN_DISABLED });
            cmbUseLocal.Items.AddRange (new object[] { EvlaBex.LoginSettings.LOCAL_ALWAYS, EvlaBex.LoginSettings.LOCAL_FALLBACK, EvlaBex.LoginSettings.LOCAL_NEVER });
            ShowSettings ();
        }

        /// <summary>
        /// Fills the controls from the registry. A number outside its box's range throws, since
        /// the box rejects it.
        /// </summary>
        private void ShowSettings ()
        {
            txtServer.Text = settings.Server;
            txtPort.Text = settings.Port;
            txtContext.Text = settings.Context;
            txtSecret.Text = settings.Secret;
            cmbLoginSelect.Text = settings.LoginSelect;
            cmbUseLocal.Text = settings.UseLocal;
            // Accepted ranges are 0–65535 for code page, 2–100 for cache size and cache low count,
            // and 0–2147483647 for lockout count.
            numCodePage.Value = settings.CodePage;
            numCacheSize.Value = settings.CacheSize;
            numCacheLowCount.Value = settings.CacheLowCount;
            numLockoutCount.Value = settings.LockoutCount;
            chkSecure.Checked = settings.Secure;
            chkAllowSelfCert.Checked = settings.AllowSelfCert;
            chkShowTuring.Checked = settings.ShowTuring;
            chkShowRequestString.Checked = settings.ShowRequestString;
            chkTestMode.Checked = settings.TestMode;
            chkAllowDefault.Checked = settings.AllowDefault;
            chkIgnoreDomainPrefix.Checked = settings.IgnoreDomainPrefix;
            chkIgnoreDomainSuffix.Checked = settings.IgnoreDomainSuffix;
            chkAllowUnknownUsers.Checked = settings.AllowUnknownUsers;
            chkAllowUnknownOffline.Checked = settings.AllowUnknownOffline;
            chkRequireForCredUI.Checked = settings.RequireForCredUI;
            chkRequireForLockScreen.Checked = settings.RequireForLockScreen;
        }

        private void btnSave_Click (object sender, EventArgs e)
        {
            settings.Server = txtServer.Text;
            settings.Port = txtPort.Text;
            settings.Context = txtContext.Text;
            settings.Secret = txtSecret.Text;
            settings.LoginSelect = cmbLoginSelect.Text;
            settings.UseLocal = cmbUseLocal.Text;
            // The casts cannot overflow, because every box's maximum fits in an int; the lockout
            // maximum is exactly int.MaxValue.
            settings.CodePage = (int) numCodePage.Value;
            settings.CacheSize = (int) numCacheSize.Value;
            settings.CacheLowCount = (int) numCacheLowCount.Value;
            settings.LockoutCount = (int) numLockoutCount.Value;
            settings.Secure = chkSecure.Checked;
            settings.AllowSelfCert = chkAllowSelfCert.Checked;
            settings.ShowTuring = chkShowTuring.Checked;
            settings.ShowRequestString = chkShowRequestString.Checked;
            settings.TestMode = chkTestMode.Checked;
            settings.AllowDefault = chkAllowDefault.Checked;
            settings.IgnoreDomainPrefix = chkIgnoreDomainPrefix.Checked;
            settings.IgnoreDomainSuffix = chkIgnoreDomainSuffix.Checked;
            settings.AllowUnknownUsers = chkAllowUnknownUsers.Checked;
            settings.AllowUnknownOffline = chkAllowUnknownOffline.Checked;
            settings.RequireForCredUI = chkRequireForCredUI.Checked;
            settings.RequireForLockScreen = chkRequireForLockScreen.Checked;
            // Close runs only after Save returns, so a Save that throws leaves the form open with
            // the user's edits intact.
            settings.Save ();
            Close ();
        }

        private void btnCancel_Click (object sender, EventArgs e)
        {
            // Nothing is copied back to the settings object here. Because this button is also the
            // form's CancelButton, Escape takes the same path.
            Close ();
        }

        private void btnImport_Click (object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = FileFilter })
            {
                if (dialog.ShowDialog (this) != DialogResult.OK) return;
                try
                {
                    settings.LoadFromFile (dialog.FileName);
                }
                catch (Exception)
                {
                    MessageBox.Show (string.Format ("The settings file \"{0}\" does not appear to be valid", dialog.FileName), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Runs even after a failed load. The controls are refilled from the settings
                // object, replacing any unsaved edits made in the form.
                ShowSettings ();
            }
        }

        private void btnExport_Click (object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = FileFilter })
            {
                // Writes the settings object, not the controls, so edits not yet saved are left
                // out of the exported file.
                if (dialog.ShowDialog (this) == DialogResult.OK) settings.SaveToFile (dialog.FileName);
            }
        }

        private void btnScale_Click (object sender, EventArgs e)
        {
            using (ScaleForm scaleForm = new ScaleForm ())
            {
                int width = settings.ImageWidthScalePercent;
                int height = settings.ImageHeightScalePercent;
                // Equal percentages go through the single ImageScale property, for example 150 and
                // 150 give ImageScale 150. Unequal ones, such as 120 and 80, are set separately.
                // Width and height are always read back separately on OK.
                if (width == height)
                {
                    scaleForm.ImageScale = width;
                }
                else
                {
                    scaleForm.ImageWidthScale = width;
                    scaleForm.ImageHeightScale = height;
                }
                if (scaleForm.ShowDialog (this) == DialogResult.OK)
                {
                    settings.ImageWidthScalePercent = scaleForm.ImageWidthScale;
                    settings.ImageHeightScalePercent = scaleForm.ImageHeightScale;
                }
            }
        }

        private void ShowCacheStatus ()
        {
            // The static settings are assigned before the lookup, so the cache is resolved with
            // the current settings object.
            CredentialCache.Settings = settings;
            CredentialCache cache = CredentialCache.CacheForUser (txtCacheUser.Text);
            // Example with 5 strings, lock count 2 and not locked out: "5 strings cached, lock
            // count 2, not locked".
            lblCacheStatus.Text = cache.CacheExists
                ? string.Format ("{0} strings cached, lock count {1}, {2}", cache.StringCount, cache.LockCount, cache.IsLocked ? "locked out" : "not locked")
                : "No cache for this user";
        }

        private void btnCacheStatus_Click (object sender, EventArgs e)
        {
            ShowCacheStatus ();
        }

        private void btnUnlock_Click (object sender, EventArgs e)
        {
            CredentialCache.CacheForUser (txtCacheUser.Text).UnlockUser ();
            // The status is re-read after unlocking so the label reflects the new lock state.
            ShowCacheStatus ();
        }

        private void btnDeleteCache_Click (object sender, EventArgs e)
        {
            CredentialCache.CacheForUser (txtCacheUser.Text).DeleteCache ();
            // Re-reading after deletion normally shows "No cache for this user" when the cache no
            // longer exists.
            ShowCacheStatus ();
        }
    }
}
