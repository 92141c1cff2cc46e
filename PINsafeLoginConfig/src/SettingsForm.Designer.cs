namespace PINsafeLoginConfig
{
    partial class SettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblServer = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.lblContext = new System.Windows.Forms.Label();
            this.txtContext = new System.Windows.Forms.TextBox();
            this.lblSecret = new System.Windows.Forms.Label();
            this.txtSecret = new System.Windows.Forms.TextBox();
            this.lblLoginSelect = new System.Windows.Forms.Label();
            this.cmbLoginSelect = new System.Windows.Forms.ComboBox();
            this.lblUseLocal = new System.Windows.Forms.Label();
            this.cmbUseLocal = new System.Windows.Forms.ComboBox();
            this.lblCodePage = new System.Windows.Forms.Label();
            this.numCodePage = new System.Windows.Forms.NumericUpDown();
            this.lblCacheSize = new System.Windows.Forms.Label();
            this.numCacheSize = new System.Windows.Forms.NumericUpDown();
            this.lblCacheLowCount = new System.Windows.Forms.Label();
            this.numCacheLowCount = new System.Windows.Forms.NumericUpDown();
            this.lblLockoutCount = new System.Windows.Forms.Label();
            this.numLockoutCount = new System.Windows.Forms.NumericUpDown();
            this.chkSecure = new System.Windows.Forms.CheckBox();
            this.chkAllowSelfCert = new System.Windows.Forms.CheckBox();
            this.chkShowTuring = new System.Windows.Forms.CheckBox();
            this.chkShowRequestString = new System.Windows.Forms.CheckBox();
            this.chkTestMode = new System.Windows.Forms.CheckBox();
            this.chkAllowDefault = new System.Windows.Forms.CheckBox();
            this.chkIgnoreDomainPrefix = new System.Windows.Forms.CheckBox();
            this.chkIgnoreDomainSuffix = new System.Windows.Forms.CheckBox();
            this.chkAllowUnknownUsers = new System.Windows.Forms.CheckBox();
            this.chkAllowUnknownOffline = new System.Windows.Forms.CheckBox();
            this.chkRequireForCredUI = new System.Windows.Forms.CheckBox();
            this.chkRequireForLockScreen = new System.Windows.Forms.CheckBox();
            this.btnScale = new System.Windows.Forms.Button();
            this.grpCache = new System.Windows.Forms.GroupBox();
            this.lblCacheUser = new System.Windows.Forms.Label();
            this.txtCacheUser = new System.Windows.Forms.TextBox();
            this.btnCacheStatus = new System.Windows.Forms.Button();
            this.btnUnlock = new System.Windows.Forms.Button();
            this.btnDeleteCache = new System.Windows.Forms.Button();
            this.lblCacheStatus = new System.Windows.Forms.Label();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numCodePage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCacheSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCacheLowCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLockoutCount)).BeginInit();
            this.grpCache.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(12, 18);
            this.lblServer.Name = "lblServer";
            this.lblServer.TabIndex = 0;
            this.lblServer.Text = "Server:";
            // 
            // txtServer
            // 
            this.txtServer.Location = new System.Drawing.Point(120, 15);
            this.txtServer.Size = new System.Drawing.Size(160, 20);
            this.txtServer.Name = "txtServer";
            this.txtServer.TabIndex = 1;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(12, 45);
            this.lblPort.Name = "lblPort";
            this.lblPort.TabIndex = 2;
            this.lblPort.Text = "Port:";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(120, 42);
            this.txtPort.Size = new System.Drawing.Size(160, 20);
            this.txtPort.Name = "txtPort";
            this.txtPort.TabIndex = 3;
            // 
            // lblContext
            // 
            this.lblContext.AutoSize = true;
            this.lblContext.Location = new System.Drawing.Point(12, 72);
            this.lblContext.Name = "lblContext";
            this.lblContext.TabIndex = 4;
            this.lblContext.Text = "Context:";
            // 
            // txtContext
            // 
            this.txtContext.Location = new System.Drawing.Point(120, 69);
            this.txtContext.Size = new System.Drawing.Size(160, 20);
            this.txtContext.Name = "txtContext";
            this.txtContext.TabIndex = 5;
            // 
            // lblSecret
            // 
            this.lblSecret.AutoSize = true;
            this.lblSecret.Location = new System.Drawing.Point(12, 99);
            this.lblSecret.Name = "lblSecret";
            this.lblSecret.TabIndex = 6;
            this.lblSecret.Text = "Secret:";
            // 
            // txtSecret
            // 
            this.txtSecret.Location = new System.Drawing.Point(120, 96);
            this.txtSecret.Size = new System.Drawing.Size(160, 20);
            this.txtSecret.UseSystemPasswordChar = true;
            this.txtSecret.Name = "txtSecret";
            this.txtSecret.TabIndex = 7;
            // 
            // lblLoginSelect
            // 
            this.lblLoginSelect.AutoSize = true;
            this.lblLoginSelect.Location = new System.Drawing.Point(12, 126);
            this.lblLoginSelect.Name = "lblLoginSelect";
            this.lblLoginSelect.TabIndex = 8;
            this.lblLoginSelect.Text = "Login:";
            // 
            // cmbLoginSelect
            // 
            this.cmbLoginSelect.Location = new System.Drawing.Point(120, 123);
            this.cmbLoginSelect.Size = new System.Drawing.Size(160, 20);
            this.cmbLoginSelect.Name = "cmbLoginSelect";
            this.cmbLoginSelect.TabIndex = 9;
            // 
            // lblUseLocal
            // 
            this.lblUseLocal.AutoSize = true;
            this.lblUseLocal.Location = new System.Drawing.Point(12, 153);
            this.lblUseLocal.Name = "lblUseLocal";
            this.lblUseLocal.TabIndex = 10;
            this.lblUseLocal.Text = "Use Local Auth:";
            // 
            // cmbUseLocal
            // 
            this.cmbUseLocal.Location = new System.Drawing.Point(120, 150);
            this.cmbUseLocal.Size = new System.Drawing.Size(160, 20);
            this.cmbUseLocal.Name = "cmbUseLocal";
            this.cmbUseLocal.TabIndex = 11;
            // 
            // lblCodePage
            // 
            this.lblCodePage.AutoSize = true;
            this.lblCodePage.Location = new System.Drawing.Point(12, 180);
            this.lblCodePage.Name = "lblCodePage";
            this.lblCodePage.TabIndex = 12;
            this.lblCodePage.Text = "Code Page:";
            // 
            // numCodePage
            // 
            this.numCodePage.Location = new System.Drawing.Point(120, 177);
            this.numCodePage.Size = new System.Drawing.Size(160, 20);
            this.numCodePage.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numCodePage.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCodePage.Name = "numCodePage";
            this.numCodePage.TabIndex = 13;
            // 
            // lblCacheSize
            // 
            this.lblCacheSize.AutoSize = true;
            this.lblCacheSize.Location = new System.Drawing.Point(12, 207);
            this.lblCacheSize.Name = "lblCacheSize";
            this.lblCacheSize.TabIndex = 14;
            this.lblCacheSize.Text = "Cache Size:";
            // 
            // numCacheSize
            // 
            this.numCacheSize.Location = new System.Drawing.Point(120, 204);
            this.numCacheSize.Size = new System.Drawing.Size(160, 20);
            this.numCacheSize.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numCacheSize.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.numCacheSize.Name = "numCacheSize";
            this.numCacheSize.TabIndex = 15;
            // 
            // lblCacheLowCount
            // 
            this.lblCacheLowCount.AutoSize = true;
            this.lblCacheLowCount.Location = new System.Drawing.Point(12, 234);
            this.lblCacheLowCount.Name = "lblCacheLowCount";
            this.lblCacheLowCount.TabIndex = 16;
            this.lblCacheLowCount.Text = "Cache Low Count:";
            // 
            // numCacheLowCount
            // 
            this.numCacheLowCount.Location = new System.Drawing.Point(120, 231);
            this.numCacheLowCount.Size = new System.Drawing.Size(160, 20);
            this.numCacheLowCount.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numCacheLowCount.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.numCacheLowCount.Name = "numCacheLowCount";
            this.numCacheLowCount.TabIndex = 17;
            // 
            // lblLockoutCount
            // 
            this.lblLockoutCount.AutoSize = true;
            this.lblLockoutCount.Location = new System.Drawing.Point(12, 261);
            this.lblLockoutCount.Name = "lblLockoutCount";
            this.lblLockoutCount.TabIndex = 18;
            this.lblLockoutCount.Text = "Lockout Count:";
            // 
            // numLockoutCount
            // 
            this.numLockoutCount.Location = new System.Drawing.Point(120, 258);
            this.numLockoutCount.Size = new System.Drawing.Size(160, 20);
            this.numLockoutCount.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numLockoutCount.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numLockoutCount.Name = "numLockoutCount";
            this.numLockoutCount.TabIndex = 19;
            // 
            // chkSecure
            // 
            this.chkSecure.AutoSize = true;
            this.chkSecure.Location = new System.Drawing.Point(300, 12);
            this.chkSecure.UseVisualStyleBackColor = true;
            this.chkSecure.Name = "chkSecure";
            this.chkSecure.TabIndex = 20;
            this.chkSecure.Text = "Use secure connection (HTTPS)";
            // 
            // chkAllowSelfCert
            // 
            this.chkAllowSelfCert.AutoSize = true;
            this.chkAllowSelfCert.Location = new System.Drawing.Point(300, 34);
            this.chkAllowSelfCert.UseVisualStyleBackColor = true;
            this.chkAllowSelfCert.Name = "chkAllowSelfCert";
            this.chkAllowSelfCert.TabIndex = 21;
            this.chkAllowSelfCert.Text = "Allow self-signed certificate";
            // 
            // chkShowTuring
            // 
            this.chkShowTuring.AutoSize = true;
            this.chkShowTuring.Location = new System.Drawing.Point(300, 56);
            this.chkShowTuring.UseVisualStyleBackColor = true;
            this.chkShowTuring.Name = "chkShowTuring";
            this.chkShowTuring.TabIndex = 22;
            this.chkShowTuring.Text = "Show TURing image";
            // 
            // chkShowRequestString
            // 
            this.chkShowRequestString.AutoSize = true;
            this.chkShowRequestString.Location = new System.Drawing.Point(300, 78);
            this.chkShowRequestString.UseVisualStyleBackColor = true;
            this.chkShowRequestString.Name = "chkShowRequestString";
            this.chkShowRequestString.TabIndex = 23;
            this.chkShowRequestString.Text = "Show request string";
            // 
            // chkTestMode
            // 
            this.chkTestMode.AutoSize = true;
            this.chkTestMode.Location = new System.Drawing.Point(300, 100);
            this.chkTestMode.UseVisualStyleBackColor = true;
            this.chkTestMode.Name = "chkTestMode";
            this.chkTestMode.TabIndex = 24;
            this.chkTestMode.Text = "Test mode (disable filter)";
            // 
            // chkAllowDefault
            // 
            this.chkAllowDefault.AutoSize = true;
            this.chkAllowDefault.Location = new System.Drawing.Point(300, 122);
            this.chkAllowDefault.UseVisualStyleBackColor = true;
            this.chkAllowDefault.Name = "chkAllowDefault";
            this.chkAllowDefault.TabIndex = 25;
            this.chkAllowDefault.Text = "Allow default login";
            // 
            // chkIgnoreDomainPrefix
            // 
            this.chkIgnoreDomainPrefix.AutoSize = true;
            this.chkIgnoreDomainPrefix.Location = new System.Drawing.Point(300, 144);
            this.chkIgnoreDomainPrefix.UseVisualStyleBackColor = true;
            this.chkIgnoreDomainPrefix.Name = "chkIgnoreDomainPrefix";
            this.chkIgnoreDomainPrefix.TabIndex = 26;
            this.chkIgnoreDomainPrefix.Text = "Ignore domain prefix";
            // 
            // chkIgnoreDomainSuffix
            // 
            this.chkIgnoreDomainSuffix.AutoSize = true;
            this.chkIgnoreDomainSuffix.Location = new System.Drawing.Point(300, 166);
            this.chkIgnoreDomainSuffix.UseVisualStyleBackColor = true;
            this.chkIgnoreDomainSuffix.Name = "chkIgnoreDomainSuffix";
            this.chkIgnoreDomainSuffix.TabIndex = 27;
            this.chkIgnoreDomainSuffix.Text = "Ignore domain suffix";
            // 
            // chkAllowUnknownUsers
            // 
            this.chkAllowUnknownUsers.AutoSize = true;
            this.chkAllowUnknownUsers.Location = new System.Drawing.Point(300, 188);
            this.chkAllowUnknownUsers.UseVisualStyleBackColor = true;
            this.chkAllowUnknownUsers.Name = "chkAllowUnknownUsers";
            this.chkAllowUnknownUsers.TabIndex = 28;
            this.chkAllowUnknownUsers.Text = "Allow unknown users";
            // 
            // chkAllowUnknownOffline
            // 
            this.chkAllowUnknownOffline.AutoSize = true;
            this.chkAllowUnknownOffline.Location = new System.Drawing.Point(300, 210);
            this.chkAllowUnknownOffline.UseVisualStyleBackColor = true;
            this.chkAllowUnknownOffline.Name = "chkAllowUnknownOffline";
            this.chkAllowUnknownOffline.TabIndex = 29;
            this.chkAllowUnknownOffline.Text = "Allow unknown users offline";
            // 
            // chkRequireForCredUI
            // 
            this.chkRequireForCredUI.AutoSize = true;
            this.chkRequireForCredUI.Location = new System.Drawing.Point(300, 232);
            this.chkRequireForCredUI.UseVisualStyleBackColor = true;
            this.chkRequireForCredUI.Name = "chkRequireForCredUI";
            this.chkRequireForCredUI.TabIndex = 30;
            this.chkRequireForCredUI.Text = "Require for credential UI";
            // 
            // chkRequireForLockScreen
            // 
            this.chkRequireForLockScreen.AutoSize = true;
            this.chkRequireForLockScreen.Location = new System.Drawing.Point(300, 254);
            this.chkRequireForLockScreen.UseVisualStyleBackColor = true;
            this.chkRequireForLockScreen.Name = "chkRequireForLockScreen";
            this.chkRequireForLockScreen.TabIndex = 31;
            this.chkRequireForLockScreen.Text = "Require for lock screen";
            // 
            // btnScale
            // 
            this.btnScale.Location = new System.Drawing.Point(300, 286);
            this.btnScale.Size = new System.Drawing.Size(170, 23);
            this.btnScale.UseVisualStyleBackColor = true;
            this.btnScale.Name = "btnScale";
            this.btnScale.TabIndex = 32;
            this.btnScale.Text = "TURing Image &Scale...";
            this.btnScale.Click += new System.EventHandler(this.btnScale_Click);
            // 
            // grpCache
            // 
            this.grpCache.Controls.Add(this.lblCacheUser);
            this.grpCache.Controls.Add(this.txtCacheUser);
            this.grpCache.Controls.Add(this.btnCacheStatus);
            this.grpCache.Controls.Add(this.btnUnlock);
            this.grpCache.Controls.Add(this.btnDeleteCache);
            this.grpCache.Controls.Add(this.lblCacheStatus);
            this.grpCache.Location = new System.Drawing.Point(12, 315);
            this.grpCache.Size = new System.Drawing.Size(530, 80);
            this.grpCache.Name = "grpCache";
            this.grpCache.TabIndex = 33;
            this.grpCache.Text = "User Cache";
            // 
            // lblCacheUser
            // 
            this.lblCacheUser.AutoSize = true;
            this.lblCacheUser.Location = new System.Drawing.Point(9, 23);
            this.lblCacheUser.Name = "lblCacheUser";
            this.lblCacheUser.TabIndex = 34;
            this.lblCacheUser.Text = "User Name:";
            // 
            // txtCacheUser
            // 
            this.txtCacheUser.Location = new System.Drawing.Point(108, 20);
            this.txtCacheUser.Size = new System.Drawing.Size(160, 20);
            this.txtCacheUser.Name = "txtCacheUser";
            this.txtCacheUser.TabIndex = 35;
            // 
            // btnCacheStatus
            // 
            this.btnCacheStatus.Location = new System.Drawing.Point(280, 18);
            this.btnCacheStatus.Size = new System.Drawing.Size(75, 23);
            this.btnCacheStatus.UseVisualStyleBackColor = true;
            this.btnCacheStatus.Name = "btnCacheStatus";
            this.btnCacheStatus.TabIndex = 36;
            this.btnCacheStatus.Text = "S&how";
            this.btnCacheStatus.Click += new System.EventHandler(this.btnCacheStatus_Click);
            // 
            // btnUnlock
            // 
            this.btnUnlock.Location = new System.Drawing.Point(361, 18);
            this.btnUnlock.Size = new System.Drawing.Size(75, 23);
            this.btnUnlock.UseVisualStyleBackColor = true;
            this.btnUnlock.Name = "btnUnlock";
            this.btnUnlock.TabIndex = 37;
            this.btnUnlock.Text = "&Unlock";
            this.btnUnlock.Click += new System.EventHandler(this.btnUnlock_Click);
            // 
            // btnDeleteCache
            // 
            this.btnDeleteCache.Location = new System.Drawing.Point(442, 18);
            this.btnDeleteCache.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteCache.UseVisualStyleBackColor = true;
            this.btnDeleteCache.Name = "btnDeleteCache";
            this.btnDeleteCache.TabIndex = 38;
            this.btnDeleteCache.Text = "&Delete";
            this.btnDeleteCache.Click += new System.EventHandler(this.btnDeleteCache_Click);
            // 
            // lblCacheStatus
            // 
            this.lblCacheStatus.AutoSize = true;
            this.lblCacheStatus.Location = new System.Drawing.Point(9, 52);
            this.lblCacheStatus.Name = "lblCacheStatus";
            this.lblCacheStatus.TabIndex = 39;
            this.lblCacheStatus.Text = "";
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(12, 410);
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Name = "btnImport";
            this.btnImport.TabIndex = 40;
            this.btnImport.Text = "&Import...";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(93, 410);
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Name = "btnExport";
            this.btnExport.TabIndex = 41;
            this.btnExport.Text = "&Export...";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(386, 410);
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Name = "btnSave";
            this.btnSave.TabIndex = 42;
            this.btnSave.Text = "Sa&ve";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(467, 410);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 43;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(554, 445);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.grpCache);
            this.Controls.Add(this.btnScale);
            this.Controls.Add(this.chkRequireForLockScreen);
            this.Controls.Add(this.chkRequireForCredUI);
            this.Controls.Add(this.chkAllowUnknownOffline);
            this.Controls.Add(this.chkAllowUnknownUsers);
            this.Controls.Add(this.chkIgnoreDomainSuffix);
            this.Controls.Add(this.chkIgnoreDomainPrefix);
            this.Controls.Add(this.chkAllowDefault);
            this.Controls.Add(this.chkTestMode);
            this.Controls.Add(this.chkShowRequestString);
            this.Controls.Add(this.chkShowTuring);
            this.Controls.Add(this.chkAllowSelfCert);
            this.Controls.Add(this.chkSecure);
            this.Controls.Add(this.numLockoutCount);
            this.Controls.Add(this.lblLockoutCount);
            this.Controls.Add(this.numCacheLowCount);
            this.Controls.Add(this.lblCacheLowCount);
            this.Controls.Add(this.numCacheSize);
            this.Controls.Add(this.lblCacheSize);
            this.Controls.Add(this.numCodePage);
            this.Controls.Add(this.lblCodePage);
            this.Controls.Add(this.cmbUseLocal);
            this.Controls.Add(this.lblUseLocal);
            this.Controls.Add(this.cmbLoginSelect);
            this.Controls.Add(this.lblLoginSelect);
            this.Controls.Add(this.txtSecret);
            this.Controls.Add(this.lblSecret);
            this.Controls.Add(this.txtContext);
            this.Controls.Add(this.lblContext);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.txtServer);
            this.Controls.Add(this.lblServer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SettingsForm";
            this.Text = "PINsafe Login Configuration";
            ((System.ComponentModel.ISupportInitialize)(this.numCodePage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCacheSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCacheLowCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLockoutCount)).EndInit();
            this.grpCache.ResumeLayout(false);
            this.grpCache.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label lblContext;
        private System.Windows.Forms.TextBox txtContext;
        private System.Windows.Forms.Label lblSecret;
        private System.Windows.Forms.TextBox txtSecret;
        private System.Windows.Forms.Label lblLoginSelect;
        private System.Windows.Forms.ComboBox cmbLoginSelect;
        private System.Windows.Forms.Label lblUseLocal;
        private System.Windows.Forms.ComboBox cmbUseLocal;
        private System.Windows.Forms.Label lblCodePage;
        private System.Windows.Forms.NumericUpDown numCodePage;
        private System.Windows.Forms.Label lblCacheSize;
        private System.Windows.Forms.NumericUpDown numCacheSize;
        private System.Windows.Forms.Label lblCacheLowCount;
        private System.Windows.Forms.NumericUpDown numCacheLowCount;
        private System.Windows.Forms.Label lblLockoutCount;
        private System.Windows.Forms.NumericUpDown numLockoutCount;
        private System.Windows.Forms.CheckBox chkSecure;
        private System.Windows.Forms.CheckBox chkAllowSelfCert;
        private System.Windows.Forms.CheckBox chkShowTuring;
        private System.Windows.Forms.CheckBox chkShowRequestString;
        private System.Windows.Forms.CheckBox chkTestMode;
        private System.Windows.Forms.CheckBox chkAllowDefault;
        private System.Windows.Forms.CheckBox chkIgnoreDomainPrefix;
        private System.Windows.Forms.CheckBox chkIgnoreDomainSuffix;
        private System.Windows.Forms.CheckBox chkAllowUnknownUsers;
        private System.Windows.Forms.CheckBox chkAllowUnknownOffline;
        private System.Windows.Forms.CheckBox chkRequireForCredUI;
        private System.Windows.Forms.CheckBox chkRequireForLockScreen;
        private System.Windows.Forms.Button btnScale;
        private System.Windows.Forms.GroupBox grpCache;
        private System.Windows.Forms.Label lblCacheUser;
        private System.Windows.Forms.TextBox txtCacheUser;
        private System.Windows.Forms.Button btnCacheStatus;
        private System.Windows.Forms.Button btnUnlock;
        private System.Windows.Forms.Button btnDeleteCache;
        private System.Windows.Forms.Label lblCacheStatus;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
