using System;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using MeltaTor.BusinessObject;
using MeltaTor.BusinessObject.Logging;
using MeltaTor.BusinessObject.MessageNotification;
using MeltaTor.BusinessObject.Model.EmailTemplate;
using MeltaTor.BusinessObject.Model.RequestDTO;
using MeltaTor.BusinessObject.ResourceFile;
using MeltaTor.Common;
using MsOutlook = Microsoft.Office.Interop.Outlook;

namespace MeltaTor
{
    public partial class AddSyncReadMail
    {
        #region Global Declarations

        /// <summary>
        /// Holds the mail item from the most recent button click. Each handler overwrites it before
        /// using it, so it never carries state from one click to the next.
        /// </summary>
        private MsOutlook.MailItem selectedMailItem;

        #endregion Global Declarations

        #region Events

        /// <summary>
        /// Handles the Load event of the AddSyncReadMail control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="RibbonUIEventArgs"/> instance containing the event data.
        /// </param>
        private void AddSyncReadMail_Load(object sender, RibbonUIEventArgs e)
        {
            // Load errors are shown to the user instead of logged, so a broken settings store is
            // visible at startup.
            try
            {
                // Settings live under the "BelnoRen_Outlook" store. The "ContentSetting" key holds
                // the display and button choices.
                ContentSettingModel contentSetting = (ContentSettingModel)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(ContentSettingModel), "ContentSetting");
                // Seeds defaults on first run so the read below always finds a stored model.
                if (contentSetting == null)
                {
                    ContentSettingModel defaultSetting = new ContentSettingModel
                    {
                        BackGroundColorCode = "#FDFBD9",
                        FontColor = "Black",
                        Font = "10pt Arial",
                        IsOverWrite = true,
                        MailExplorerSetting = "Upload Emails",
                        ReadMailButtonSetting = "Upload Attachments"
                    };
                    UserSettings.SaveUserSettings("BelnoRen_Outlook", defaultSetting, "ContentSetting");
                }
                // Re-reads the store rather than using the local object, so the visibility test
                // uses what was actually saved. If the save failed this is null, and the catch
                // reports it.
                contentSetting = (ContentSettingModel)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(ContentSettingModel), "ContentSetting");
                // Only one upload split button is shown at a time. The read-mail window's setting
                // decides: the exact text "Upload Emails" shows the email upload button, and any
                // other value shows the attachment upload button.
                if (contentSetting.ReadMailButtonSetting == "Upload Emails")
                {
                    splitUploadEmails.Visible = true;
                    splitUploadAttachment.Visible = false;
                }
                else
                {
                    splitUploadAttachment.Visible = true;
                    splitUploadEmails.Visible = false;
                }
            }
            catch (Exception exception) { MessageControl.ShowErrorMessageBox(exception.Message); }
        }

        /// <summary>
        /// Splits the BTN_ common_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="RibbonControlEventArgs"/> instance containing the event data.
        /// </param>
        private void SplitBtn_Common_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                // The form is built before the login check. CheckIfLogin decides whether to show
                // it. It syncs the mail open in this window.
                AddSyncForm objAddSyncForm = new AddSyncForm();
                objAddSyncForm.SelectedMailItem = Globals.ThisAddIn.Application.ActiveInspector().CurrentItem as MsOutlook.MailItem;
                AppManager.CheckIfLogin(objAddSyncForm);
            }
            catch (Exception ex) { LogMessage.LogError(ex); }
        }

        /// <summary>
        /// Handles the Click event of the btnUn_sync control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="RibbonControlEventArgs"/> instance containing the event data.
        /// </param>
        private void btnUn_sync_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                DTOUserDeatail dtoUserDetails = new DTOUserDeatail();
                MainForm objMainForm = new MainForm();
                // A null result means no saved user details. The else branch then opens MainForm
                // instead of un-syncing.
                dtoUserDetails = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting");

                if (dtoUserDetails != null)
                {
                    // The mail open in this window, whatever the main window has selected.
                    object objSelection = Globals.ThisAddIn.Application.ActiveInspector().CurrentItem;
                    if (objSelection is MsOutlook.MailItem)
                    {
                        selectedMailItem = objSelection as MsOutlook.MailItem;
                        string currentFolder = (selectedMailItem.Parent as MsOutlook.Folder).Name;
                        // The folder is matched by its display name. Only "Inbox" and "Sent Items"
                        // act, and any other folder does nothing.
                        switch (currentFolder)
                        {
                            case "Inbox":                                
                                // For received mail, only the sender is un-synced.
                                AppManager.UnsyncEmailItem(AppManager.GetSenderEmailAddress(selectedMailItem));
                                break;
                            case "Sent Items":
                                // For sent mail, every recipient is un-synced. The addresses come
                                // back as one string separated by ';'.
                                string receiverEmail = AppManager.GetReceiverEmailAddress(selectedMailItem);
                                var Emails = receiverEmail.Split(';');
                                for (int i = 0; i < Emails.Length; i++)
                                {
                                    // This skips the empty pieces left by a leading, trailing or
                                    // doubled ';'. For example, "a@x;b@y;" splits into three
                                    // parts, and only two are un-synced.
                                    if (!string.IsNullOrEmpty(Emails[i]))
                                    {
                                        AppManager.UnsyncEmailItem(Emails[i]);
                                    }                                    
                                }
                                break;
                         }
                    }
                }
                else
                {
                    // This opens the main form for a user with no saved details. TopMost keeps it
                    // above the Outlook window.
                    MainForm mainForm = new MainForm();
                    mainForm.Show();
                    mainForm.TopMost = true;
                }
            }
            catch (Exception ex) { LogMessage.LogError(ex); }
        }

        /// <summary>
        /// Handles the Click event of the btnHelp_Support control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="RibbonControlEventArgs"/> instance containing the event data.
        /// </param>
        private void btnHelp_Support_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                // The subject is added to the mailto link without URL encoding.
                System.Diagnostics.Process.Start("mailto:support@docsupport.example?subject=" + CommonResource.HelpSupportSubject);

            }
            catch (Exception ex) { LogMessage.LogError(ex); }
        }

        /// <summary>
        /// Handles the Click event of the btnUploadEmail control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="RibbonControlEventArgs"/> instance containing the event data.
        /// </param>
        private void btnUploadEmail_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                object objSelection = Globals.ThisAddIn.Application.ActiveInspector().CurrentItem;
                if (objSelection is MsOutlook.MailItem)
                {
                    selectedMailItem = objSelection as MsOutlook.MailItem;
                    // The false argument is passed the same way in the attachment handler. Its
                    // meaning is defined by the form.
                    AppManager.CheckIfLogin(new FilesUploadForm(selectedMailItem, false));                   
                }
            }
            catch (Exception ex) { LogMessage.LogError(ex); }
        }

        /// <summary>
        /// Handles the Click event of the btnUploadAttachment control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="RibbonControlEventArgs"/> instance containing the event data.
        /// </param>
        private void btnUploadAttachments_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                object objSelection = Globals.ThisAddIn.Application.ActiveInspector().CurrentItem;
                if (objSelection is MsOutlook.MailItem)
                {
                    selectedMailItem = objSelection as MsOutlook.MailItem;
                    // A message with no attachments stops here with a message and never reaches
                    // the login check.
                    if (selectedMailItem.Attachments.Count == 0)
                    {
                        MessageControl.ShowErrorMessageBox(CommonResource.NullAttachmentMsg);
                        return;
                    }
                    else
                    {
                        AppManager.CheckIfLogin(new UploadAttachmentForm(selectedMailItem, false));
                    }
                }
            }
            catch (Exception ex) { MessageControl.ShowErrorMessageBox(ex.Message); LogMessage.LogError(ex); }
        }

        /// <summary>
        /// Handles the Click event of the btnSetup control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RibbonControlEventArgs"/> instance containing the event data.</param>
        private void btnSetup_Click(object sender, RibbonControlEventArgs e)
        {
            // There is no try/catch here, so an exception from building the form or from the login
            // check is not caught in this handler.
            AppManager.CheckIfLogin(new SetupForm());

        }
        #endregion Events
    }
}
