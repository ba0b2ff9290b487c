/*
 * Click handlers for the Outlook explorer ribbon laid out in the designer part: each handler reads
 * the current selection or the stored settings, then hands a new form to AppManager.CheckIfLogin
 * or calls AppManager directly. The handlers share selectedMailItem, which each upload or un-sync
 * click overwrites with the first selected mail item. The two upload split buttons are wired to
 * the same email, attachment and setup handlers. AddSyncHome_Load, run when the ribbon loads,
 * shows only one of those split buttons according to the stored content setting, and writes a
 * default setting first when none exists. Most handlers catch exceptions and log them, and some
 * also show a message box.
 */
namespace MeltaTor
{
    using BusinessObject.Logging;
    using BusinessObject.MessageNotification;
    using BusinessObject.Model.EmailTemplate;
    using BusinessObject.Model.RequestDTO;
    using BusinessObject.ResourceFile;
    using Common;
    using Office = Microsoft.Office.Core;
    using System;
    using Microsoft.Office.Tools.Ribbon;
    using System.Diagnostics;
    using Microsoft.Office.Interop.Outlook;
    using Exception = System.Exception;

    public partial class AddSyncHome
    {
        /// <summary>
        /// Gets or sets selected Mail Item
        /// </summary>
        MailItem selectedMailItem;

        /// <summary>
        /// Handle click on sync now
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">event args</param>
        private void SplitBtn_Common_Click(object sender, RibbonControlEventArgs e)
        {
            // Both the split button and its Sync-Now item are wired to this handler, so either
            // click opens the same form.
            try
            {
                AppManager.CheckIfLogin(new AddSyncForm());
            }
            catch (Exception ex)
            {
                // Errors are only logged here, so the user sees no message for a failed click.
                LogMessage.LogError(ex);
            }
        }

        /// <summary>
        /// Handle click event of unsync button for the sender or receivers of the selected email.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event attributes</param>
        private void BtnUn_sync_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                DTOUserDeatail userSettings = new DTOUserDeatail();
                MainForm mainForm = new MainForm();
                // Settings are read from the store under the "Setting" key; a null result takes
                // the else branch below, which opens the main form instead of un-syncing.
                userSettings = UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting") as DTOUserDeatail;
                if (userSettings != null)
                {
                    Explorer activeExplorer = Globals.ThisAddIn.Application.ActiveExplorer();
                    // Outlook collections start at 1, so this is the first selected item, and only
                    // it is acted on even when several mails are selected.
                    object selectedItem = activeExplorer.Selection[1];
                    if (activeExplorer != null && selectedItem is MailItem)
                    {
                        this.selectedMailItem = selectedItem as MailItem;
                        // The branch below depends only on the display name of the folder that
                        // holds the mail.
                        string folderName = (this.selectedMailItem.Parent as Folder).Name;

                        // Only folders named exactly "Inbox" or "Sent Items" do anything; any
                        // other name falls to default and nothing is un-synced.
                        switch (folderName)
                        {
                            case "Inbox":
                                // For received mail the sender's address is the one un-synced.
                                AppManager.UnsyncEmailItem(AppManager.GetSenderEmailAddress(this.selectedMailItem));
                                break;

                            case "Sent Items":
                                // Receiver addresses come back as one string split on ';', for
                                // example "a;b;" gives "a", "b" and "", and the empty entry is
                                // skipped by the check below.
                                foreach (string receiver in AppManager.GetReceiverEmailAddress(this.selectedMailItem).Split(';'))
                                {
                                    if (!string.IsNullOrEmpty(receiver))
                                    {
                                        AppManager.UnsyncEmailItem(receiver);
                                    }
                                }

                                break;

                            default:
                                break;
                        }
                    }
                }
                else
                {
                    // With no stored settings the main form is shown and kept on top instead of
                    // un-syncing anything.
                    MainForm objMainForm = new MainForm();
                    objMainForm.Show();
                    objMainForm.TopMost = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
        }

        /// <summary>
        /// Handle click event for help and support button.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">event data</param>
        private void BtnHelp_Support_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                // Opens the system's default mail handler with a new message whose subject comes
                // from CommonResource.HelpSupportSubject.
                Process.Start("mailto:support@helpdesk.example" + "?subject=" + CommonResource.HelpSupportSubject);
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
        }

        /// <summary>
        /// Handle click on upload email
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">event args</param>
        private void BtnUploadEmail_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                // GetSelected Item to upload
                Explorer activeExplorer = Globals.ThisAddIn.Application.ActiveExplorer();
                // As in the other handlers, only the first selected item is used.
                object selectedItem = activeExplorer.Selection[1];
                if (activeExplorer != null && selectedItem is MailItem)
                {
                    this.selectedMailItem = selectedItem as MailItem;
                    // Wired to splitUploadEmails, its Upload Email item and the Upload Emails item
                    // under splitUploadAttachment, so all three open this form for the selected
                    // mail.
                    AppManager.CheckIfLogin(new FilesUploadForm(this.selectedMailItem, false));
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
        }

        /// <summary>
        /// Handle click on upload Attachments
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">event args</param>
        private void BtnUploadAttachments_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                // GetSelected Item to upload
                Explorer activeExplorer = Globals.ThisAddIn.Application.ActiveExplorer();
                // Same selection rule as the email upload: the first selected item, and only when
                // it is a MailItem.
                object selectedItem = activeExplorer.Selection[1];
                if (activeExplorer != null && selectedItem is MailItem)
                {
                    this.selectedMailItem = selectedItem as MailItem;

                    // A mail with no attachments gets an error message and no form, so the upload
                    // form opens only when Count is at least 1.
                    if (this.selectedMailItem.Attachments.Count == 0)
                    {
                        MessageControl.ShowErrorMessageBox(CommonResource.NullAttachmentMsg);
                    }
                    else
                    {
                        AppManager.CheckIfLogin(new UploadAttachmentForm(this.selectedMailItem, false));
                    }
                }
            }
            catch (Exception ex)
            {
                // In this handler failures are shown to the user as well as logged.
                MessageControl.ShowErrorMessageBox(ex.Message);
                LogMessage.LogError(ex);
            }
        }

        /// <summary>
        /// Handle click event of setup button.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event attributes</param>
        private void BtnSetup_Click(object sender, RibbonControlEventArgs e)
        {
            // Reached from the Setup item under either upload split button.
            AppManager.CheckIfLogin(new SetupForm());
        }
        /// <summary>
        /// Handled Ribbon Load Event to initial setting button.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event attributes</param>
        private void AddSyncHome_Load(object sender, RibbonUIEventArgs e)
        {
            try
            {
                // A null result means no content setting has been saved yet, and a default is
                // written so the read below finds one.
                ContentSettingModel existingSetting = UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(ContentSettingModel), "ContentSetting") as ContentSettingModel;
                if (existingSetting == null)
                {
                    // MailExplorerSetting "Upload Emails" in the defaults makes the email split
                    // button the visible one on first load.
                    ContentSettingModel contentSetting = new ContentSettingModel
                    {
                        BackGroundColorCode = "#FDFBD9",
                        FontColor = "Black",
                        Font = "10pt Arial",
                        IsOverWrite = true,
                        MailExplorerSetting = "Upload Emails",
                        ReadMailButtonSetting = "Upload Attachments"

                    };
                    UserSettings.SaveUserSettings("BelnoRen_Outlook", contentSetting, "ContentSetting");
                    
                }
                
                // Reads the setting back from the store, so both the first-run path and the
                // existing-setting path choose visibility from the same source.
                var result = UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(ContentSettingModel), "ContentSetting") as ContentSettingModel;
                // The comparison is exact, so exactly one split button is visible: any value other
                // than "Upload Emails" shows the attachment split button.
                if (result.MailExplorerSetting== "Upload Emails")
                {
                    this.splitUploadEmails.Visible = true;
                    this.splitUploadAttachment.Visible = false;

                }
                else
                {
                    this.splitUploadAttachment.Visible = true;
                    this.splitUploadEmails.Visible = false;
                }                
            }
            catch (Exception ex)
            {
                // Errors during load are shown in a message box but not logged.
                MessageControl.ShowErrorMessageBox(ex.Message);

            }
        }
    }
}
