using System;
using System.IO;
using System.Windows.Forms;
using MeltaTor.Common;
using MeltaTor.BusinessObject.Logging;
using MeltaTor.BusinessObject.Model.ExecutionDependency;
using MeltaTor.BusinessObject.Model.NotificationSetting;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace MeltaTor.Notification
{
    /// <summary>
    /// Asks what to do when an upload is refused because the vault folder already holds a file of
    /// that name: replace it, keep both, or cancel. AppManager.NotifyUser shows it modally.
    /// </summary>
    public partial class ShowNotification : Form
    {
        /// <summary>
        /// The arguments of the refused AppManager.FileUpload, by position: 0 replace mode, 1 local
        /// file, 2 vault folder, 3 mail item, 4 to 6 flags.
        /// </summary>
        private CommonParameter parameter;

        /// <summary>
        /// Shows which file exists where.
        /// </summary>
        /// <param name="parameter">The arguments of the refused upload.</param>
        public ShowNotification(CommonParameter parameter)
        {
            InitializeComponent();
            this.parameter = parameter;
            lblMessage.Text = $"A file named \"{Path.GetFileName(Convert.ToString(parameter.ParameterList[1]))}\" already exists in \"{parameter.ParameterList[2]}\".\nDo you want to replace it or keep both files?";
        }

        /// <summary>
        /// Uploads again, replacing the existing file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReplace_Click(object sender, EventArgs e) =>
                this.UploadAgain(1);

        /// <summary>
        /// Uploads again under a free name, keeping the existing file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKeepBoth_Click(object sender, EventArgs e) =>
                this.UploadAgain(2);

        /// <summary>
        /// Uploads the file again with the chosen replace mode, after remembering the choice when
        /// the box is ticked, and closes the dialog. FileUpload leaves its result in
        /// AppManager.responseMessage, which the refused FileUpload returns to its caller.
        /// </summary>
        /// <param name="fileReplaceStatus">1 replaces, 2 keeps both.</param>
        private void UploadAgain(int fileReplaceStatus)
        {
            try
            {
                parameter.ParameterList[0] = fileReplaceStatus;
                if (chkRemember.Checked)
                {
                    this.RememberChoice(fileReplaceStatus);
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            AppManager.FileUpload(parameter);
            this.Close();
        }

        /// <summary>
        /// Saves the choice for the mail's sender (Inbox) or To recipients (Sent Items), keyed the way
        /// AppManager.CheckNotificationSetting looks it up, replacing an earlier choice for that key.
        /// </summary>
        /// <param name="fileReplaceStatus">1 replaces, 2 keeps both.</param>
        private void RememberChoice(int fileReplaceStatus)
        {
            var mailItem = (Outlook.MailItem)parameter.ParameterList[3];
            var notificationSetting = (NotificationSettingModel)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(NotificationSettingModel), "NotificationSetting") ?? new NotificationSettingModel();
            string userEmails = string.Empty;
            string outlookFolderName = (mailItem.Parent as Outlook.Folder).Name;
            switch (outlookFolderName)
            {
                case "Inbox":
                    userEmails = AppManager.GetSenderEmailAddress(mailItem);
                    break;
                case "Sent Items":
                    userEmails = AppManager.GetReceiverEmailAddress(mailItem);
                    break;
            }
            notificationSetting.notificaionSettingFields.RemoveAll(p => (p.EmailId == userEmails) && (p.OutlookFolderName == outlookFolderName));
            notificationSetting.notificaionSettingFields.Add(new NotificationSettingField() { EmailId = userEmails, OutlookFolderName = outlookFolderName, FileReplaceStatus = fileReplaceStatus });
            UserSettings.SaveUserSettings("BelnoRen_Outlook", notificationSetting, "NotificationSetting");
        }
    }
}
