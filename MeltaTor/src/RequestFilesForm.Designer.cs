namespace MeltaTor
{
    partial class RequestFilesForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.TreeFileExplorerRequestFiles = new System.Windows.Forms.TreeView();
            this.btnRequest = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(451, 26);
            this.label1.TabIndex = 0;
            this.label1.Text = "Choose the BelnoRen vault or folder your recipients should upload the files to.\r\nA request with a link to it will be inserted into your email message.";
            // 
            // TreeFileExplorerRequestFiles
            // 
            this.TreeFileExplorerRequestFiles.HideSelection = false;
            this.TreeFileExplorerRequestFiles.Location = new System.Drawing.Point(12, 60);
            this.TreeFileExplorerRequestFiles.Name = "TreeFileExplorerRequestFiles";
            this.TreeFileExplorerRequestFiles.Size = new System.Drawing.Size(507, 255);
            this.TreeFileExplorerRequestFiles.TabIndex = 1;
            this.TreeFileExplorerRequestFiles.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.TreeFileExplorerRequestFiles_BeforeExpand);
            // 
            // btnRequest
            // 
            this.btnRequest.Location = new System.Drawing.Point(319, 333);
            this.btnRequest.Name = "btnRequest";
            this.btnRequest.Size = new System.Drawing.Size(91, 23);
            this.btnRequest.TabIndex = 2;
            this.btnRequest.Text = "Request";
            this.btnRequest.UseVisualStyleBackColor = true;
            this.btnRequest.Click += new System.EventHandler(this.BtnRequest_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(428, 333);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(91, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // RequestFilesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(531, 372);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRequest);
            this.Controls.Add(this.TreeFileExplorerRequestFiles);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "RequestFilesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Request Files";
            this.Load += new System.EventHandler(this.RequestFilesForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView TreeFileExplorerRequestFiles;
        private System.Windows.Forms.Button btnRequest;
        private System.Windows.Forms.Button btnCancel;
    }
}
