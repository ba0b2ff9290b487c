namespace MeltaTor.AccessPermission
{
    partial class AccessPermissionForm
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
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblRecipientCaption = new System.Windows.Forms.Label();
            this.lblRecipient = new System.Windows.Forms.Label();
            this.lblNodePathCaption = new System.Windows.Forms.Label();
            this.lblNodePath = new System.Windows.Forms.Label();
            this.grpPermission = new System.Windows.Forms.GroupBox();
            this.rdbRead = new System.Windows.Forms.RadioButton();
            this.rdbUpload = new System.Windows.Forms.RadioButton();
            this.rdbManage = new System.Windows.Forms.RadioButton();
            this.btnGrantAccess = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpPermission.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(12, 15);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(306, 13);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "This recipient has no access to the link. Choose what they may do:";
            // 
            // lblRecipientCaption
            // 
            this.lblRecipientCaption.AutoSize = true;
            this.lblRecipientCaption.Location = new System.Drawing.Point(12, 44);
            this.lblRecipientCaption.Name = "lblRecipientCaption";
            this.lblRecipientCaption.Size = new System.Drawing.Size(55, 13);
            this.lblRecipientCaption.TabIndex = 1;
            this.lblRecipientCaption.Text = "Recipient:";
            // 
            // lblRecipient
            // 
            this.lblRecipient.AutoEllipsis = true;
            this.lblRecipient.Location = new System.Drawing.Point(80, 44);
            this.lblRecipient.Name = "lblRecipient";
            this.lblRecipient.Size = new System.Drawing.Size(340, 13);
            this.lblRecipient.TabIndex = 2;
            this.lblRecipient.Text = "lblRecipient";
            // 
            // lblNodePathCaption
            // 
            this.lblNodePathCaption.AutoSize = true;
            this.lblNodePathCaption.Location = new System.Drawing.Point(12, 68);
            this.lblNodePathCaption.Name = "lblNodePathCaption";
            this.lblNodePathCaption.Size = new System.Drawing.Size(30, 13);
            this.lblNodePathCaption.TabIndex = 3;
            this.lblNodePathCaption.Text = "Link:";
            // 
            // lblNodePath
            // 
            this.lblNodePath.AutoEllipsis = true;
            this.lblNodePath.Location = new System.Drawing.Point(80, 68);
            this.lblNodePath.Name = "lblNodePath";
            this.lblNodePath.Size = new System.Drawing.Size(340, 13);
            this.lblNodePath.TabIndex = 4;
            this.lblNodePath.Text = "lblNodePath";
            // 
            // grpPermission
            // 
            this.grpPermission.Controls.Add(this.rdbRead);
            this.grpPermission.Controls.Add(this.rdbUpload);
            this.grpPermission.Controls.Add(this.rdbManage);
            this.grpPermission.Location = new System.Drawing.Point(15, 95);
            this.grpPermission.Name = "grpPermission";
            this.grpPermission.Size = new System.Drawing.Size(405, 50);
            this.grpPermission.TabIndex = 5;
            this.grpPermission.TabStop = false;
            this.grpPermission.Text = "Permission";
            // 
            // rdbRead
            // 
            this.rdbRead.AutoSize = true;
            this.rdbRead.Location = new System.Drawing.Point(15, 20);
            this.rdbRead.Name = "rdbRead";
            this.rdbRead.Size = new System.Drawing.Size(51, 17);
            this.rdbRead.TabIndex = 0;
            this.rdbRead.TabStop = true;
            this.rdbRead.Text = "Read";
            this.rdbRead.UseVisualStyleBackColor = true;
            // 
            // rdbUpload
            // 
            this.rdbUpload.AutoSize = true;
            this.rdbUpload.Location = new System.Drawing.Point(140, 20);
            this.rdbUpload.Name = "rdbUpload";
            this.rdbUpload.Size = new System.Drawing.Size(59, 17);
            this.rdbUpload.TabIndex = 1;
            this.rdbUpload.TabStop = true;
            this.rdbUpload.Text = "Upload";
            this.rdbUpload.UseVisualStyleBackColor = true;
            // 
            // rdbManage
            // 
            this.rdbManage.AutoSize = true;
            this.rdbManage.Location = new System.Drawing.Point(265, 20);
            this.rdbManage.Name = "rdbManage";
            this.rdbManage.Size = new System.Drawing.Size(63, 17);
            this.rdbManage.TabIndex = 2;
            this.rdbManage.TabStop = true;
            this.rdbManage.Text = "Manage";
            this.rdbManage.UseVisualStyleBackColor = true;
            // 
            // btnGrantAccess
            // 
            this.btnGrantAccess.Location = new System.Drawing.Point(214, 160);
            this.btnGrantAccess.Name = "btnGrantAccess";
            this.btnGrantAccess.Size = new System.Drawing.Size(100, 23);
            this.btnGrantAccess.TabIndex = 6;
            this.btnGrantAccess.Text = "Grant access";
            this.btnGrantAccess.UseVisualStyleBackColor = true;
            this.btnGrantAccess.Click += new System.EventHandler(this.BtnGrantAccess_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(320, 160);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // AccessPermissionForm
            // 
            this.AcceptButton = this.btnGrantAccess;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(434, 197);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnGrantAccess);
            this.Controls.Add(this.grpPermission);
            this.Controls.Add(this.lblNodePath);
            this.Controls.Add(this.lblNodePathCaption);
            this.Controls.Add(this.lblRecipient);
            this.Controls.Add(this.lblRecipientCaption);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AccessPermissionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Grant Access";
            this.grpPermission.ResumeLayout(false);
            this.grpPermission.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblRecipientCaption;
        private System.Windows.Forms.Label lblRecipient;
        private System.Windows.Forms.Label lblNodePathCaption;
        private System.Windows.Forms.Label lblNodePath;
        private System.Windows.Forms.GroupBox grpPermission;
        private System.Windows.Forms.RadioButton rdbRead;
        private System.Windows.Forms.RadioButton rdbUpload;
        private System.Windows.Forms.RadioButton rdbManage;
        private System.Windows.Forms.Button btnGrantAccess;
        private System.Windows.Forms.Button btnCancel;
    }
}
