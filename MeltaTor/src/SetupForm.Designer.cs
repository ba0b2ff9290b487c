namespace MeltaTor
{
    partial class SetupForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpExplorerButton = new System.Windows.Forms.GroupBox();
            this.rbUploadAttachments = new System.Windows.Forms.RadioButton();
            this.rbUploadEmails = new System.Windows.Forms.RadioButton();
            this.grpLinkStyle = new System.Windows.Forms.GroupBox();
            this.btnFont = new System.Windows.Forms.Button();
            this.txtFont = new System.Windows.Forms.TextBox();
            this.lblFont = new System.Windows.Forms.Label();
            this.btnFontColor = new System.Windows.Forms.Button();
            this.txtFontColor = new System.Windows.Forms.TextBox();
            this.lblFontColor = new System.Windows.Forms.Label();
            this.btnBackgroundColor = new System.Windows.Forms.Button();
            this.txtBackgroundColor = new System.Windows.Forms.TextBox();
            this.lblBackgroundColor = new System.Windows.Forms.Label();
            this.chkHideBelnoRenTip = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.grpExplorerButton.SuspendLayout();
            this.grpLinkStyle.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpExplorerButton
            // 
            this.grpExplorerButton.Controls.Add(this.rbUploadAttachments);
            this.grpExplorerButton.Controls.Add(this.rbUploadEmails);
            this.grpExplorerButton.Location = new System.Drawing.Point(12, 12);
            this.grpExplorerButton.Name = "grpExplorerButton";
            this.grpExplorerButton.Size = new System.Drawing.Size(360, 70);
            this.grpExplorerButton.TabIndex = 0;
            this.grpExplorerButton.TabStop = false;
            this.grpExplorerButton.Text = "Upload button on the Outlook ribbon";
            // 
            // rbUploadAttachments
            // 
            this.rbUploadAttachments.AutoSize = true;
            this.rbUploadAttachments.Location = new System.Drawing.Point(15, 44);
            this.rbUploadAttachments.Name = "rbUploadAttachments";
            this.rbUploadAttachments.Size = new System.Drawing.Size(120, 17);
            this.rbUploadAttachments.TabIndex = 1;
            this.rbUploadAttachments.Text = "Upload Attachments";
            this.rbUploadAttachments.UseVisualStyleBackColor = true;
            // 
            // rbUploadEmails
            // 
            this.rbUploadEmails.AutoSize = true;
            this.rbUploadEmails.Checked = true;
            this.rbUploadEmails.Location = new System.Drawing.Point(15, 21);
            this.rbUploadEmails.Name = "rbUploadEmails";
            this.rbUploadEmails.Size = new System.Drawing.Size(92, 17);
            this.rbUploadEmails.TabIndex = 0;
            this.rbUploadEmails.TabStop = true;
            this.rbUploadEmails.Text = "Upload Emails";
            this.rbUploadEmails.UseVisualStyleBackColor = true;
            // 
            // grpLinkStyle
            // 
            this.grpLinkStyle.Controls.Add(this.btnFont);
            this.grpLinkStyle.Controls.Add(this.txtFont);
            this.grpLinkStyle.Controls.Add(this.lblFont);
            this.grpLinkStyle.Controls.Add(this.btnFontColor);
            this.grpLinkStyle.Controls.Add(this.txtFontColor);
            this.grpLinkStyle.Controls.Add(this.lblFontColor);
            this.grpLinkStyle.Controls.Add(this.btnBackgroundColor);
            this.grpLinkStyle.Controls.Add(this.txtBackgroundColor);
            this.grpLinkStyle.Controls.Add(this.lblBackgroundColor);
            this.grpLinkStyle.Location = new System.Drawing.Point(12, 92);
            this.grpLinkStyle.Name = "grpLinkStyle";
            this.grpLinkStyle.Size = new System.Drawing.Size(360, 110);
            this.grpLinkStyle.TabIndex = 1;
            this.grpLinkStyle.TabStop = false;
            this.grpLinkStyle.Text = "Links inserted into emails";
            // 
            // btnFont
            // 
            this.btnFont.Location = new System.Drawing.Point(317, 75);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(30, 22);
            this.btnFont.TabIndex = 8;
            this.btnFont.Text = "...";
            this.btnFont.UseVisualStyleBackColor = true;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // txtFont
            // 
            this.txtFont.Location = new System.Drawing.Point(120, 76);
            this.txtFont.Name = "txtFont";
            this.txtFont.ReadOnly = true;
            this.txtFont.Size = new System.Drawing.Size(190, 20);
            this.txtFont.TabIndex = 7;
            // 
            // lblFont
            // 
            this.lblFont.AutoSize = true;
            this.lblFont.Location = new System.Drawing.Point(12, 79);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new System.Drawing.Size(31, 13);
            this.lblFont.TabIndex = 6;
            this.lblFont.Text = "Font:";
            // 
            // btnFontColor
            // 
            this.btnFontColor.Location = new System.Drawing.Point(317, 48);
            this.btnFontColor.Name = "btnFontColor";
            this.btnFontColor.Size = new System.Drawing.Size(30, 22);
            this.btnFontColor.TabIndex = 5;
            this.btnFontColor.Text = "...";
            this.btnFontColor.UseVisualStyleBackColor = true;
            this.btnFontColor.Click += new System.EventHandler(this.btnFontColor_Click);
            // 
            // txtFontColor
            // 
            this.txtFontColor.Location = new System.Drawing.Point(120, 49);
            this.txtFontColor.Name = "txtFontColor";
            this.txtFontColor.ReadOnly = true;
            this.txtFontColor.Size = new System.Drawing.Size(190, 20);
            this.txtFontColor.TabIndex = 4;
            // 
            // lblFontColor
            // 
            this.lblFontColor.AutoSize = true;
            this.lblFontColor.Location = new System.Drawing.Point(12, 52);
            this.lblFontColor.Name = "lblFontColor";
            this.lblFontColor.Size = new System.Drawing.Size(60, 13);
            this.lblFontColor.TabIndex = 3;
            this.lblFontColor.Text = "Text colour:";
            // 
            // btnBackgroundColor
            // 
            this.btnBackgroundColor.Location = new System.Drawing.Point(317, 21);
            this.btnBackgroundColor.Name = "btnBackgroundColor";
            this.btnBackgroundColor.Size = new System.Drawing.Size(30, 22);
            this.btnBackgroundColor.TabIndex = 2;
            this.btnBackgroundColor.Text = "...";
            this.btnBackgroundColor.UseVisualStyleBackColor = true;
            this.btnBackgroundColor.Click += new System.EventHandler(this.btnBackgroundColor_Click);
            // 
            // txtBackgroundColor
            // 
            this.txtBackgroundColor.Location = new System.Drawing.Point(120, 22);
            this.txtBackgroundColor.Name = "txtBackgroundColor";
            this.txtBackgroundColor.ReadOnly = true;
            this.txtBackgroundColor.Size = new System.Drawing.Size(190, 20);
            this.txtBackgroundColor.TabIndex = 1;
            // 
            // lblBackgroundColor
            // 
            this.lblBackgroundColor.AutoSize = true;
            this.lblBackgroundColor.Location = new System.Drawing.Point(12, 25);
            this.lblBackgroundColor.Name = "lblBackgroundColor";
            this.lblBackgroundColor.Size = new System.Drawing.Size(100, 13);
            this.lblBackgroundColor.TabIndex = 0;
            this.lblBackgroundColor.Text = "Background colour:";
            // 
            // chkHideBelnoRenTip
            // 
            this.chkHideBelnoRenTip.AutoSize = true;
            this.chkHideBelnoRenTip.Location = new System.Drawing.Point(15, 214);
            this.chkHideBelnoRenTip.Name = "chkHideBelnoRenTip";
            this.chkHideBelnoRenTip.Size = new System.Drawing.Size(164, 17);
            this.chkHideBelnoRenTip.TabIndex = 2;
            this.chkHideBelnoRenTip.Text = "Don't show the BelnoRen tip";
            this.chkHideBelnoRenTip.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(216, 244);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(297, 244);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // colorDialog
            // 
            this.colorDialog.FullOpen = true;
            // 
            // SetupForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 279);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.chkHideBelnoRenTip);
            this.Controls.Add(this.grpLinkStyle);
            this.Controls.Add(this.grpExplorerButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BelnoRen Setup";
            this.Load += new System.EventHandler(this.SetupForm_Load);
            this.grpExplorerButton.ResumeLayout(false);
            this.grpExplorerButton.PerformLayout();
            this.grpLinkStyle.ResumeLayout(false);
            this.grpLinkStyle.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpExplorerButton;
        private System.Windows.Forms.RadioButton rbUploadAttachments;
        private System.Windows.Forms.RadioButton rbUploadEmails;
        private System.Windows.Forms.GroupBox grpLinkStyle;
        private System.Windows.Forms.Button btnFont;
        private System.Windows.Forms.TextBox txtFont;
        private System.Windows.Forms.Label lblFont;
        private System.Windows.Forms.Button btnFontColor;
        private System.Windows.Forms.TextBox txtFontColor;
        private System.Windows.Forms.Label lblFontColor;
        private System.Windows.Forms.Button btnBackgroundColor;
        private System.Windows.Forms.TextBox txtBackgroundColor;
        private System.Windows.Forms.Label lblBackgroundColor;
        private System.Windows.Forms.CheckBox chkHideBelnoRenTip;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.FontDialog fontDialog;
    }
}
