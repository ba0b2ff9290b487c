using ResourceFile = MeltaTor.BusinessObject.ResourceFile;

namespace MeltaTor
{
    partial class AddSyncForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddSyncForm));
            this.btnSyncNow = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblToMail = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblSubject = new System.Windows.Forms.Label();
            this.rdbSyncAll = new System.Windows.Forms.RadioButton();
            this.rdbSyncOne = new System.Windows.Forms.RadioButton();
            this.TreeFileExplorer = new System.Windows.Forms.TreeView();
            this.bgw_syncNow = new System.ComponentModel.BackgroundWorker();
            this.lblLocationMessage = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.rdbSyncConversation = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // btnSyncNow
            // 
            this.btnSyncNow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSyncNow.Location = new System.Drawing.Point(611, 624);
            this.btnSyncNow.Margin = new System.Windows.Forms.Padding(4);
            this.btnSyncNow.Name = "btnSyncNow";
            this.btnSyncNow.Size = new System.Drawing.Size(100, 28);
            this.btnSyncNow.TabIndex = 0;
            this.btnSyncNow.Text = "Sync Now";
            this.btnSyncNow.UseVisualStyleBackColor = true;
            this.btnSyncNow.Click += new System.EventHandler(this.BtnSyncNow_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(41, 46);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "Sender Email";
            // 
            // lblToMail
            // 
            this.lblToMail.AutoSize = true;
            this.lblToMail.Location = new System.Drawing.Point(192, 47);
            this.lblToMail.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblToMail.Name = "lblToMail";
            this.lblToMail.Size = new System.Drawing.Size(0, 15);
            this.lblToMail.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(41, 85);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(142, 17);
            this.label3.TabIndex = 3;
            this.label3.Text = "Email Subject Line";
            // 
            // lblSubject
            // 
            this.lblSubject.AutoSize = true;
            this.lblSubject.Location = new System.Drawing.Point(192, 86);
            this.lblSubject.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(0, 15);
            this.lblSubject.TabIndex = 4;
            // 
            // rdbSyncAll
            // 
            this.rdbSyncAll.AutoSize = true;
            this.rdbSyncAll.Location = new System.Drawing.Point(44, 134);
            this.rdbSyncAll.Margin = new System.Windows.Forms.Padding(4);
            this.rdbSyncAll.Name = "rdbSyncAll";
            this.rdbSyncAll.Size = new System.Drawing.Size(254, 24);
            this.rdbSyncAll.TabIndex = 5;
            this.rdbSyncAll.TabStop = true;
            this.rdbSyncAll.Text = "Sync all emails to and from the sender";
            this.rdbSyncAll.UseVisualStyleBackColor = true;
            // 
            // rdbSyncOne
            // 
            this.rdbSyncOne.AutoSize = true;
            this.rdbSyncOne.Location = new System.Drawing.Point(44, 211);
            this.rdbSyncOne.Margin = new System.Windows.Forms.Padding(4);
            this.rdbSyncOne.Name = "rdbSyncOne";
            this.rdbSyncOne.Size = new System.Drawing.Size(320, 19);
            this.rdbSyncOne.TabIndex = 6;
            this.rdbSyncOne.TabStop = true;
            this.rdbSyncOne.Text = ResourceFile.CommonResource.SyncOnlySelectedEMailWarningMsg;
            this.rdbSyncOne.UseVisualStyleBackColor = true;
            // 
            // TreeFileExplorer
            // 
            this.TreeFileExplorer.Location = new System.Drawing.Point(44, 312);
            this.TreeFileExplorer.Margin = new System.Windows.Forms.Padding(4);
            this.TreeFileExplorer.Name = "TreeFileExplorer";
            this.TreeFileExplorer.Size = new System.Drawing.Size(677, 294);
            this.TreeFileExplorer.TabIndex = 14;
            this.TreeFileExplorer.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.CollapseTreeFileExplorer);
            this.TreeFileExplorer.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.TreeFileExplorer_BeforeExpand);
            this.TreeFileExplorer.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeFileExplorer_AfterSelect);
            this.TreeFileExplorer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TreeFileExplorer_MouseUp);
            // 
            // bgw_syncNow
            // 
            this.bgw_syncNow.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Bgw_syncNow_DoWork);
            this.bgw_syncNow.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.Bgw_syncNow_RunWorkerCompleted);
            // 
            // lblLocationMessage
            // 
            this.lblLocationMessage.AutoSize = true;
            this.lblLocationMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLocationMessage.Location = new System.Drawing.Point(40, 264);
            this.lblLocationMessage.Name = "lblLocationMessage";
            this.lblLocationMessage.Size = new System.Drawing.Size(57, 20);
            this.lblLocationMessage.TabIndex = 17;
            this.lblLocationMessage.Text = "label2";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(41, 11);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(593, 15);
            this.label2.TabIndex = 18;
            this.label2.Text = ResourceFile.CommonResource.SyncAppliedMsg;
            // 
            // rdbSyncConversation
            // 
            this.rdbSyncConversation.AutoSize = true;
            this.rdbSyncConversation.Location = new System.Drawing.Point(44, 172);
            this.rdbSyncConversation.Margin = new System.Windows.Forms.Padding(4);
            this.rdbSyncConversation.Name = "rdbSyncConversation";
            this.rdbSyncConversation.Size = new System.Drawing.Size(273, 24);
            this.rdbSyncConversation.TabIndex = 19;
            this.rdbSyncConversation.TabStop = true;
            this.rdbSyncConversation.Text = "Sync all emails of the conversation.";
            this.rdbSyncConversation.UseVisualStyleBackColor = true;
            // 
            // AddSyncForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(776, 684);
            this.Controls.Add(this.rdbSyncConversation);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblLocationMessage);
            this.Controls.Add(this.TreeFileExplorer);
            this.Controls.Add(this.rdbSyncOne);
            this.Controls.Add(this.rdbSyncAll);
            this.Controls.Add(this.lblSubject);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblToMail);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSyncNow);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "AddSyncForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sync Now";
            this.Load += new System.EventHandler(this.AddSyncForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSyncNow;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblToMail;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.RadioButton rdbSyncAll;
        private System.Windows.Forms.RadioButton rdbSyncOne;
        private System.Windows.Forms.TreeView TreeFileExplorer;
        private System.ComponentModel.BackgroundWorker bgw_syncNow;
        private System.Windows.Forms.Label lblLocationMessage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rdbSyncConversation;
    }
}
