namespace MeltaTor
{
    partial class FilesUploadForm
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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilesUploadForm));
            this.TreeFileExplorerUploadFiles = new System.Windows.Forms.TreeView();
            this.btnUploadInserLink = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textFileUploaded = new System.Windows.Forms.RichTextBox();
            this.btnReselectFiles = new System.Windows.Forms.Button();
            this.chkEdit = new System.Windows.Forms.CheckBox();
            this.btnNewFolder = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnProgressCancel = new System.Windows.Forms.Button();
            this.lblPercent = new System.Windows.Forms.Label();
            this.lblFiles = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TreeFileExplorerUploadFiles
            // 
            this.TreeFileExplorerUploadFiles.Location = new System.Drawing.Point(16, 228);
            this.TreeFileExplorerUploadFiles.Margin = new System.Windows.Forms.Padding(4);
            this.TreeFileExplorerUploadFiles.Name = "TreeFileExplorerUploadFiles";
            this.TreeFileExplorerUploadFiles.Size = new System.Drawing.Size(608, 259);
            this.TreeFileExplorerUploadFiles.TabIndex = 16;
            this.TreeFileExplorerUploadFiles.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.TreeFileExplorerUploadFiles_AfterLabelEdit);
            this.TreeFileExplorerUploadFiles.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.CollapseTreeFileExplorer);
            this.TreeFileExplorerUploadFiles.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.TreeFileExplorer_BeforeExpand);
            this.TreeFileExplorerUploadFiles.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeFileExplorer_AfterSelect);
            // 
            // btnUploadInserLink
            // 
            this.btnUploadInserLink.Location = new System.Drawing.Point(269, 495);
            this.btnUploadInserLink.Margin = new System.Windows.Forms.Padding(4);
            this.btnUploadInserLink.Name = "btnUploadInserLink";
            this.btnUploadInserLink.Size = new System.Drawing.Size(176, 28);
            this.btnUploadInserLink.TabIndex = 17;
            this.btnUploadInserLink.Text = "Upload and Insert Link";
            this.btnUploadInserLink.UseVisualStyleBackColor = true;
            this.btnUploadInserLink.Click += new System.EventHandler(this.btnUploadInserLink_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(484, 495);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 28);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(44, 11);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(467, 30);
            this.label1.TabIndex = 19;
            this.label1.Text = "The source files below will be uploaded to the selected BelnoRen destination folder.\r\nA link to the uploaded files will be inserted into your email message.";
            // 
            // textFileUploaded
            // 
            this.textFileUploaded.Location = new System.Drawing.Point(16, 73);
            this.textFileUploaded.Margin = new System.Windows.Forms.Padding(4);
            this.textFileUploaded.Name = "textFileUploaded";
            this.textFileUploaded.ReadOnly = true;
            this.textFileUploaded.Size = new System.Drawing.Size(608, 78);
            this.textFileUploaded.TabIndex = 20;
            this.textFileUploaded.Text = "";
            // 
            // btnReselectFiles
            // 
            this.btnReselectFiles.Location = new System.Drawing.Point(464, 170);
            this.btnReselectFiles.Margin = new System.Windows.Forms.Padding(4);
            this.btnReselectFiles.Name = "btnReselectFiles";
            this.btnReselectFiles.Size = new System.Drawing.Size(139, 28);
            this.btnReselectFiles.TabIndex = 21;
            this.btnReselectFiles.Text = "Reselect Files...";
            this.btnReselectFiles.UseVisualStyleBackColor = true;
            this.btnReselectFiles.Click += new System.EventHandler(this.btnReselectFiles_Click);
            // 
            // chkEdit
            // 
            this.chkEdit.AutoSize = true;
            this.chkEdit.Location = new System.Drawing.Point(16, 176);
            this.chkEdit.Margin = new System.Windows.Forms.Padding(4);
            this.chkEdit.Name = "chkEdit";
            this.chkEdit.Size = new System.Drawing.Size(331, 19);
            this.chkEdit.TabIndex = 22;
            this.chkEdit.Text = "Edit upload options including file name and description.";
            this.chkEdit.UseVisualStyleBackColor = true;
            // 
            // btnNewFolder
            // 
            this.btnNewFolder.Enabled = false;
            this.btnNewFolder.Location = new System.Drawing.Point(32, 494);
            this.btnNewFolder.Margin = new System.Windows.Forms.Padding(4);
            this.btnNewFolder.Name = "btnNewFolder";
            this.btnNewFolder.Size = new System.Drawing.Size(100, 28);
            this.btnNewFolder.TabIndex = 23;
            this.btnNewFolder.Text = "New Folder";
            this.btnNewFolder.UseVisualStyleBackColor = true;
            this.btnNewFolder.Click += new System.EventHandler(this.btnNewFolder_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(43, 18);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(386, 44);
            this.progressBar1.TabIndex = 0;
            // 
            // btnProgressCancel
            // 
            this.btnProgressCancel.Location = new System.Drawing.Point(448, 30);
            this.btnProgressCancel.Name = "btnProgressCancel";
            this.btnProgressCancel.Size = new System.Drawing.Size(75, 23);
            this.btnProgressCancel.TabIndex = 1;
            this.btnProgressCancel.Text = "Cancel";
            this.btnProgressCancel.UseVisualStyleBackColor = true;
            this.btnProgressCancel.Click += new System.EventHandler(this.btnProgressCancel_Click);
            // 
            // lblPercent
            // 
            this.lblPercent.AutoSize = true;
            this.lblPercent.Location = new System.Drawing.Point(84, 74);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(62, 15);
            this.lblPercent.TabIndex = 2;
            this.lblPercent.Text = "lblPercent";
            // 
            // lblFiles
            // 
            this.lblFiles.AutoEllipsis = true;
            this.lblFiles.AutoSize = true;
            this.lblFiles.Location = new System.Drawing.Point(270, 74);
            this.lblFiles.Name = "lblFiles";
            this.lblFiles.Size = new System.Drawing.Size(46, 15);
            this.lblFiles.TabIndex = 3;
            this.lblFiles.Text = "lblFiles";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblFiles);
            this.panel1.Controls.Add(this.lblPercent);
            this.panel1.Controls.Add(this.btnProgressCancel);
            this.panel1.Controls.Add(this.progressBar1);
            this.panel1.Location = new System.Drawing.Point(16, 393);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(608, 94);
            this.panel1.TabIndex = 24;
            this.panel1.Visible = false;
            // 
            // FilesUploadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 554);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnNewFolder);
            this.Controls.Add(this.chkEdit);
            this.Controls.Add(this.btnReselectFiles);
            this.Controls.Add(this.textFileUploaded);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUploadInserLink);
            this.Controls.Add(this.TreeFileExplorerUploadFiles);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FilesUploadForm";
            this.Text = "FilesUploadForm";
            this.Load += new System.EventHandler(this.FilesUploadForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TreeView TreeFileExplorerUploadFiles;
        private System.Windows.Forms.Button btnUploadInserLink;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox textFileUploaded;
        private System.Windows.Forms.Button btnReselectFiles;
        private System.Windows.Forms.CheckBox chkEdit;
        private System.Windows.Forms.Button btnNewFolder;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnProgressCancel;
        private System.Windows.Forms.Label lblPercent;
        private System.Windows.Forms.Label lblFiles;
        private System.Windows.Forms.Panel panel1;
    }
}
