namespace MeltaTor
{
    partial class AddSyncReadMail : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public AddSyncReadMail()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab1 = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.SplitBtn_Common = this.Factory.CreateRibbonSplitButton();
            this.SyncNow = this.Factory.CreateRibbonButton();
            this.btnUn_sync = this.Factory.CreateRibbonButton();
            this.btnHelp_Support = this.Factory.CreateRibbonButton();
            this.splitUploadAttachment = this.Factory.CreateRibbonSplitButton();
            this.btnUploadEmail = this.Factory.CreateRibbonButton();
            this.btnUploadAttachments = this.Factory.CreateRibbonButton();
            this.btnSetup = this.Factory.CreateRibbonButton();
            this.splitUploadEmails = this.Factory.CreateRibbonSplitButton();
            this.btnUploadEmail_Email = this.Factory.CreateRibbonButton();
            this.btnUploadEmail_UploadAttachments = this.Factory.CreateRibbonButton();
            this.btnUploadEmail_Setup = this.Factory.CreateRibbonButton();
            this.tab1.SuspendLayout();
            this.group1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tab1.Groups.Add(this.group1);
            this.tab1.Label = "TabAddIns";
            this.tab1.Name = "tab1";
            // 
            // group1
            // 
            this.group1.Items.Add(this.SplitBtn_Common);
            this.group1.Items.Add(this.splitUploadAttachment);
            this.group1.Items.Add(this.splitUploadEmails);
            this.group1.Label = "BelnoRen";
            this.group1.Name = "group1";
            // 
            // SplitBtn_Common
            // 
            this.SplitBtn_Common.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.SplitBtn_Common.Image = global::MeltaTor.Properties.Resources.sync;
            this.SplitBtn_Common.Items.Add(this.SyncNow);
            this.SplitBtn_Common.Items.Add(this.btnUn_sync);
            this.SplitBtn_Common.Items.Add(this.btnHelp_Support);
            this.SplitBtn_Common.Label = "Sync-Now";
            this.SplitBtn_Common.Name = "SplitBtn_Common";
            this.SplitBtn_Common.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SplitBtn_Common_Click);
            // 
            // SyncNow
            // 
            this.SyncNow.Label = "Sync-Now";
            this.SyncNow.Name = "SyncNow";
            this.SyncNow.ShowImage = true;
            this.SyncNow.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SplitBtn_Common_Click);
            // 
            // btnUn_sync
            // 
            this.btnUn_sync.Label = "Un-Sync";
            this.btnUn_sync.Name = "btnUn_sync";
            this.btnUn_sync.ShowImage = true;
            this.btnUn_sync.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnUn_sync_Click);
            // 
            // btnHelp_Support
            // 
            this.btnHelp_Support.Image = global::MeltaTor.Properties.Resources.Help_and_Support_icon;
            this.btnHelp_Support.Label = "Feedback && Support";
            this.btnHelp_Support.Name = "btnHelp_Support";
            this.btnHelp_Support.ShowImage = true;
            this.btnHelp_Support.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnHelp_Support_Click);
            // 
            // splitUploadAttachment
            // 
            this.splitUploadAttachment.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.splitUploadAttachment.Image = global::MeltaTor.Properties.Resources.Upload;
            this.splitUploadAttachment.Items.Add(this.btnUploadEmail);
            this.splitUploadAttachment.Items.Add(this.btnUploadAttachments);
            this.splitUploadAttachment.Items.Add(this.btnSetup);
            this.splitUploadAttachment.Label = "Upload Attachments";
            this.splitUploadAttachment.Name = "splitUploadAttachment";
            this.splitUploadAttachment.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnUploadAttachments_Click);
            // 
            // btnUploadEmail
            // 
            this.btnUploadEmail.Label = "Upload Email";
            this.btnUploadEmail.Name = "btnUploadEmail";
            this.btnUploadEmail.ShowImage = true;
            this.btnUploadEmail.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnUploadEmail_Click);
            // 
            // btnUploadAttachments
            // 
            this.btnUploadAttachments.Label = "Upload Attachments";
            this.btnUploadAttachments.Name = "btnUploadAttachments";
            this.btnUploadAttachments.ShowImage = true;
            this.btnUploadAttachments.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnUploadAttachments_Click);
            // 
            // btnSetup
            // 
            this.btnSetup.Label = "Setup";
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.ShowImage = true;
            this.btnSetup.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnSetup_Click);
            // 
            // splitUploadEmails
            // 
            this.splitUploadEmails.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.splitUploadEmails.Image = global::MeltaTor.Properties.Resources.Upload;
            this.splitUploadEmails.Items.Add(this.btnUploadEmail_Email);
            this.splitUploadEmails.Items.Add(this.btnUploadEmail_UploadAttachments);
            this.splitUploadEmails.Items.Add(this.btnUploadEmail_Setup);
            this.splitUploadEmails.Label = "Upload Emails";
            this.splitUploadEmails.Name = "splitUploadEmails";
            this.splitUploadEmails.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnUploadEmail_Click);
            //
            // btnUploadEmail_Email
            // 
            this.btnUploadEmail_Email.Label = "Upload Email";
            this.btnUploadEmail_Email.Name = "btnUploadEmail_Email";
            this.btnUploadEmail_Email.ShowImage = true;
            this.btnUploadEmail_Email.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnUploadEmail_Click);
            // 
            // btnUploadEmail_UploadAttachments
            // 
            this.btnUploadEmail_UploadAttachments.Label = "Upload Attachments";
            this.btnUploadEmail_UploadAttachments.Name = "btnUploadEmail_UploadAttachments";
            this.btnUploadEmail_UploadAttachments.ShowImage = true;
            this.btnUploadEmail_UploadAttachments.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnUploadAttachments_Click);
            // 
            // btnUploadEmail_Setup
            // 
            this.btnUploadEmail_Setup.Label = "Setup";
            this.btnUploadEmail_Setup.Name = "btnUploadEmail_Setup";
            this.btnUploadEmail_Setup.ShowImage = true;
            this.btnUploadEmail_Setup.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnSetup_Click);
            // 
            // AddSyncReadMail
            // 
            this.Name = "AddSyncReadMail";
            this.RibbonType = "Microsoft.Outlook.Mail.Read";
            this.Tabs.Add(this.tab1);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.AddSyncReadMail_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonSplitButton SplitBtn_Common;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton SyncNow;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnUn_sync;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnHelp_Support;
        internal Microsoft.Office.Tools.Ribbon.RibbonSplitButton splitUploadAttachment;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnUploadEmail;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnUploadAttachments;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSetup;
        internal Microsoft.Office.Tools.Ribbon.RibbonSplitButton splitUploadEmails;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnUploadEmail_Email;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnUploadEmail_UploadAttachments;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnUploadEmail_Setup;
    }

    partial class ThisRibbonCollection
    {
        internal AddSyncReadMail AddSyncReadMail
        {
            get { return this.GetRibbon<AddSyncReadMail>(); }
        }
    }
}
