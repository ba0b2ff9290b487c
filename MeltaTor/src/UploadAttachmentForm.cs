using System;
using System.IO;
using MeltaTor.BusinessObject.Logging;
using MeltaTor.BusinessObject.Validate;
using Outlook = Microsoft.Office.Interop.Outlook;
using MessageNotification = MeltaTor.BusinessObject.MessageNotification;

namespace MeltaTor
{
    /// <summary>
    /// FilesUploadForm for the attachments of a mail: they are saved to the attachment folder and
    /// uploaded like chosen files. With allowHtmlBinding the links go into the mail's body,
    /// otherwise a success message is shown.
    /// </summary>
    public class UploadAttachmentForm : FilesUploadForm
    {
        /// <summary>
        /// The mail whose attachments are uploaded.
        /// </summary>
        private Outlook.MailItem mailItem;

        /// <summary>
        /// Creates the form for a mail's attachments.
        /// </summary>
        /// <param name="mailItem">The mail with the attachments.</param>
        /// <param name="allowHtmlBinding">true inserts the links into the mail (compose window).</param>
        public UploadAttachmentForm(Outlook.MailItem mailItem, bool allowHtmlBinding) : base(mailItem, allowHtmlBinding)
        {
            this.mailItem = mailItem;
        }

        /// <summary>
        /// Saves the attachments before FilesUploadForm_Load runs, which then lists and uploads them
        /// instead of asking for files.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                Directory.CreateDirectory(attachmentPath);
                // Outlook collections are 1-based.
                for (int i = 1; i <= mailItem.Attachments.Count; i++)
                {
                    var attachmentLocalFilePath = Path.Combine(attachmentPath, FileValidation.ReplaceInvalidChars(mailItem.Attachments[i].FileName));
                    mailItem.Attachments[i].SaveAsFile(attachmentLocalFilePath);
                    filesToUpload.Add(attachmentLocalFilePath);
                }
            }
            catch (Exception ex)
            {
                MessageNotification.MessageControl.ShowErrorMessageBox(ex.Message);
                LogMessage.LogError(ex);
                // Without Load, FilesUploadForm_Load never falls back to the file dialog or the
                // saved email.
                this.Close();
                return;
            }
            base.OnLoad(e);
        }
    }
}
