namespace PINsafeLoginConfig
{
    partial class ScaleForm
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
            this.chkAspectRatio = new System.Windows.Forms.CheckBox();
            this.lblWidthScale = new System.Windows.Forms.Label();
            this.numWidthScale = new System.Windows.Forms.NumericUpDown();
            this.numHeightScale = new System.Windows.Forms.NumericUpDown();
            this.lblHeightScale = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numWidthScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeightScale)).BeginInit();
            this.SuspendLayout();
            // 
            // chkAspectRatio
            // 
            this.chkAspectRatio.AutoSize = true;
            this.chkAspectRatio.Checked = true;
            this.chkAspectRatio.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAspectRatio.Location = new System.Drawing.Point(32, 12);
            this.chkAspectRatio.Name = "chkAspectRatio";
            this.chkAspectRatio.Size = new System.Drawing.Size(115, 17);
            this.chkAspectRatio.TabIndex = 0;
            this.chkAspectRatio.Text = "Keep Aspect Ratio";
            this.chkAspectRatio.UseVisualStyleBackColor = true;
            this.chkAspectRatio.CheckedChanged += new System.EventHandler(this.chkAspectRatio_CheckedChanged);
            // 
            // lblWidthScale
            // 
            this.lblWidthScale.AutoSize = true;
            this.lblWidthScale.Location = new System.Drawing.Point(13, 54);
            this.lblWidthScale.Name = "lblWidthScale";
            this.lblWidthScale.Size = new System.Drawing.Size(117, 13);
            this.lblWidthScale.TabIndex = 1;
            this.lblWidthScale.Text = "Image Width Scale (%):";
            // 
            // numWidthScale
            // 
            this.numWidthScale.Location = new System.Drawing.Point(139, 52);
            this.numWidthScale.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.numWidthScale.Minimum = new decimal(new int[] { 25, 0, 0, 0 });
            this.numWidthScale.Name = "numWidthScale";
            this.numWidthScale.Size = new System.Drawing.Size(72, 20);
            this.numWidthScale.TabIndex = 2;
            this.numWidthScale.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // numHeightScale
            // 
            this.numHeightScale.Location = new System.Drawing.Point(139, 91);
            this.numHeightScale.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.numHeightScale.Minimum = new decimal(new int[] { 25, 0, 0, 0 });
            this.numHeightScale.Name = "numHeightScale";
            this.numHeightScale.Size = new System.Drawing.Size(72, 20);
            this.numHeightScale.TabIndex = 4;
            this.numHeightScale.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.numHeightScale.Visible = false;
            // 
            // lblHeightScale
            // 
            this.lblHeightScale.AutoSize = true;
            this.lblHeightScale.Location = new System.Drawing.Point(13, 93);
            this.lblHeightScale.Name = "lblHeightScale";
            this.lblHeightScale.Size = new System.Drawing.Size(120, 13);
            this.lblHeightScale.TabIndex = 3;
            this.lblHeightScale.Text = "Image Height Scale (%):";
            this.lblHeightScale.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(16, 142);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(139, 142);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ScaleForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(239, 184);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.numHeightScale);
            this.Controls.Add(this.lblHeightScale);
            this.Controls.Add(this.numWidthScale);
            this.Controls.Add(this.lblWidthScale);
            this.Controls.Add(this.chkAspectRatio);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScaleForm";
            this.Text = "Scale TURing Image";
            ((System.ComponentModel.ISupportInitialize)(this.numWidthScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeightScale)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chkAspectRatio;
        private System.Windows.Forms.Label lblWidthScale;
        private System.Windows.Forms.NumericUpDown numWidthScale;
        private System.Windows.Forms.NumericUpDown numHeightScale;
        private System.Windows.Forms.Label lblHeightScale;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
