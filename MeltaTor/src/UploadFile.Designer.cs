using System.Windows.Forms;

namespace MeltaTor
{
    public partial class UploadFile : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonSplitButton splitBtnSendLink;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSendMessageWithLinks;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnInsertLink;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnUploadFiles;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnUploadAttachments;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSetup;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnFeedbackSupport;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnRequestFiles;

        private void SplitBtnSendLink_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            object dynamicItem = new Microsoft.Office.Interop.Outlook.Application().ActiveInspector().CurrentItem;
            if (dynamicItem is Microsoft.Office.Interop.Outlook.MailItem)
            {
                Common.AppManager.CheckIfLogin(new UploadFileForm(dynamicItem as Microsoft.Office.Interop.Outlook.MailItem));
            }
        }

        private void BtnSendMessageWithLinks_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            object dynamicItem = new Microsoft.Office.Interop.Outlook.Application().ActiveInspector().CurrentItem;
            if (dynamicItem is Microsoft.Office.Interop.Outlook.MailItem)
            {
                Common.AppManager.CheckIfLogin(new UploadFileForm(dynamicItem as Microsoft.Office.Interop.Outlook.MailItem));
            }
        }


        private void BtnInsertLink_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            object dynamicItem = new Microsoft.Office.Interop.Outlook.Application().ActiveInspector().CurrentItem;
            if (dynamicItem is Microsoft.Office.Interop.Outlook.MailItem)
            {
                Common.AppManager.CheckIfLogin(new LinksUploadForm(dynamicItem as Microsoft.Office.Interop.Outlook.MailItem));
            }
        }

        private void BtnUploadFiles_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            object dynamicItem = new Microsoft.Office.Interop.Outlook.Application().ActiveInspector().CurrentItem;
            if (dynamicItem is Microsoft.Office.Interop.Outlook.MailItem)
            {
                Common.AppManager.CheckIfLogin(new FilesUploadForm(dynamicItem as Microsoft.Office.Interop.Outlook.MailItem, true));
            }
        }

        private void BtnRequestFiles_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            object dynamicItem = new Microsoft.Office.Interop.Outlook.Application().ActiveInspector().CurrentItem;
            if (dynamicItem is Microsoft.Office.Interop.Outlook.MailItem)
            {
                Common.AppManager.CheckIfLogin(new RequestFilesForm(dynamicItem as Microsoft.Office.Interop.Outlook.MailItem));
            }
        }

        private void BtnUploadAttachments_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            object dynamicItem = new Microsoft.Office.Interop.Outlook.Application().ActiveInspector().CurrentItem;
            if (dynamicItem is Microsoft.Office.Interop.Outlook.MailItem)
            {
                Microsoft.Office.Interop.Outlook.MailItem mailItem = dynamicItem as Microsoft.Office.Interop.Outlook.MailItem;
                if (mailItem.Attachments.Count == 0)
                {
                    BusinessObject.MessageNotification.MessageControl.ShowErrorMessageBox(BusinessObject.ResourceFile.CommonResource.NullAttachmentMsg);
                    return;
                }
                Common.AppManager.CheckIfLogin(new UploadAttachmentForm(mailItem, true));
            }
        }

        private void BtnFeedbackSupport_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            try
            {
               System.Diagnostics.Process.Start("mailto:support@belnoren.com?subject=" + BusinessObject.ResourceFile.CommonResource.HelpSupportSubject);
            }
            catch (System.Exception ex)
            {
                BusinessObject.Logging.LogMessage.LogError(ex);
            }
        }

        private void BtnSetup_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            Common.AppManager.CheckIfLogin(new SetupForm());
        }

        public UploadFile()
            : base(Globals.Factory.GetRibbonFactory())
        {
            this.InitializeComponent();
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
            this.splitBtnSendLink = this.Factory.CreateRibbonSplitButton();
            this.btnSendMessageWithLinks = this.Factory.CreateRibbonButton();
            this.btnInsertLink = this.Factory.CreateRibbonButton();
            this.btnUploadFiles = this.Factory.CreateRibbonButton();
            this.btnUploadAttachments = this.Factory.CreateRibbonButton();
            this.btnSetup = this.Factory.CreateRibbonButton();
            this.btnFeedbackSupport = this.Factory.CreateRibbonButton();
            this.btnRequestFiles = this.Factory.CreateRibbonButton();
            this.tab1.SuspendLayout();
            this.group1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tab1.ControlId.OfficeId = "TabNewMailMessage";
            this.tab1.Groups.Add(this.group1);
            this.tab1.Label = "TabNewMailMessage";
            this.tab1.Name = "tab1";
            // 
            // group1
            // 
            this.group1.Items.Add(this.splitBtnSendLink);
            this.group1.Items.Add(this.btnRequestFiles);
            this.group1.Label = "BelnoRen";
            this.group1.Name = "group1";
            // 
            // splitBtnSendLink
            // 
            this.splitBtnSendLink.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.splitBtnSendLink.Image = global::MeltaTor.Properties.Resources.send_link;
            this.splitBtnSendLink.Items.Add(this.btnSendMessageWithLinks);
            this.splitBtnSendLink.Items.Add(this.btnInsertLink);
            this.splitBtnSendLink.Items.Add(this.btnUploadFiles);
            this.splitBtnSendLink.Items.Add(this.btnUploadAttachments);
            this.splitBtnSendLink.Items.Add(this.btnSetup);
            this.splitBtnSendLink.Items.Add(this.btnFeedbackSupport);
            this.splitBtnSendLink.Label = "Send Link";
            this.splitBtnSendLink.Name = "splitBtnSendLink";
            this.splitBtnSendLink.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SplitBtnSendLink_Click);
            // 
            // btnSendMessageWithLinks
            // 
            this.btnSendMessageWithLinks.Label = "Send Message with Links";
            this.btnSendMessageWithLinks.Name = "btnSendMessageWithLinks";
            this.btnSendMessageWithLinks.ShowImage = true;
            this.btnSendMessageWithLinks.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BtnSendMessageWithLinks_Click);

            // 
            // btnInsertLink
            // 
            this.btnInsertLink.Label = "Insert Link";
            this.btnInsertLink.Name = "btnInsertLink";
            this.btnInsertLink.ShowImage = true;
            this.btnInsertLink.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BtnInsertLink_Click);
            // 
            // btnUploadFiles
            // 
            this.btnUploadFiles.Label = "Upload Files";
            this.btnUploadFiles.Name = "btnUploadFiles";
            this.btnUploadFiles.ShowImage = true;
            this.btnUploadFiles.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BtnUploadFiles_Click);
            // 
            // btnUploadAttachments
            // 
            this.btnUploadAttachments.Label = "Upload Attachments";
            this.btnUploadAttachments.Name = "btnUploadAttachments";
            this.btnUploadAttachments.ShowImage = true;
            this.btnUploadAttachments.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BtnUploadAttachments_Click);
            // 
            // btnSetup
            // 
            this.btnSetup.Label = "Setup";
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.ShowImage = true;
            this.btnSetup.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BtnSetup_Click);
            // 
            // btnFeedbackSupport
            // 
            this.btnFeedbackSupport.Image = global::MeltaTor.Properties.Resources.Help_and_Support_icon;
            this.btnFeedbackSupport.Label = "Feedback && Support";
            this.btnFeedbackSupport.Name = "btnFeedbackSupport";
            this.btnFeedbackSupport.ShowImage = true;
            this.btnFeedbackSupport.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BtnFeedbackSupport_Click);
            // 
            // btnRequestFiles
            // 
            this.btnRequestFiles.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnRequestFiles.Image = global::MeltaTor.Properties.Resources.request_files__1_;
            this.btnRequestFiles.Label = "Request Files";
            this.btnRequestFiles.Name = "btnRequestFiles";
            this.btnRequestFiles.ShowImage = true;
            this.btnRequestFiles.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BtnRequestFiles_Click);
            // 
            // UploadFile
            // 
            this.Name = "UploadFile";
            this.RibbonType = "Microsoft.Outlook.Explorer, Microsoft.Outlook.Mail.Compose, Microsoft.Outlook.Mail.Read, Microsoft.Outlook.Post.Compose";
            this.Tabs.Add(this.tab1);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
