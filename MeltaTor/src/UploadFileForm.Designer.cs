namespace MeltaTor
{
    partial class UploadFileForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadFileForm));
            this.TreeFileExplorerUpload = new System.Windows.Forms.TreeView();
            this.btnOk = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // TreeFileExplorerUpload
            // 
            this.TreeFileExplorerUpload.CheckBoxes = true;
            this.TreeFileExplorerUpload.Location = new System.Drawing.Point(10, 66);
            this.TreeFileExplorerUpload.Name = "TreeFileExplorerUpload";
            this.TreeFileExplorerUpload.ShowNodeToolTips = true;
            this.TreeFileExplorerUpload.Size = new System.Drawing.Size(509, 240);
            this.TreeFileExplorerUpload.TabIndex = 15;
            this.TreeFileExplorerUpload.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.CollapseTreeFileExplorer);
            this.TreeFileExplorerUpload.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.TreeFileExplorerUpload_BeforeExpand);
            this.TreeFileExplorerUpload.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeFileExplorerUpload_AfterSelect);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(299, 337);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(91, 23);
            this.btnOk.TabIndex = 16;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(400, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "A link to the folder or file(s) you select below will be inserted into your email message";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(418, 336);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Enabled = false;
            this.btnSearch.Location = new System.Drawing.Point(18, 336);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(91, 23);
            this.btnSearch.TabIndex = 19;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.BtnSearch_Click);
            // 
            // UploadFileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(531, 382);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.TreeFileExplorerUpload);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UploadFileForm";
            this.Text = "BelnoRen Browser";
            this.Load += new System.EventHandler(this.UploadFileForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView TreeFileExplorerUpload;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSearch;
    }
}
