/*
 * Connects the Outlook add-in's forms to the remote vault service: uploads and folder calls, mail
 * sync status, recipient access checks and login state. Each service call first loads the saved
 * user record from the settings store; with no record, it does nothing and returns an empty
 * result. FileUpload uploads a file, parses the XML envelope the service returns, and on success
 * tags the mail with a sync status. On failure it hands off to CheckNotificationSetting, which may
 * call FileUpload again with a stored replace status or show a notification. The static
 * responseMessage field carries the latest upload reply from FileUpload into that notification
 * step.
 */
namespace MeltaTor.Common
{
    #region Namespaces

    using MeltaTor.BusinessObject;
    using MeltaTor.BusinessObject.Enum;
    using MeltaTor.BusinessObject.Logging;
    using MeltaTor.BusinessObject.Manager;
    using MeltaTor.BusinessObject.Manager.EncryptionDecryption;
    using MeltaTor.BusinessObject.MessageNotification;
    using MeltaTor.BusinessObject.Model.AccessModel;
    using MeltaTor.BusinessObject.Model.EmailTemplate;
    using MeltaTor.BusinessObject.Model.ExecutionDependency;
    using MeltaTor.BusinessObject.Model.NotificationSetting;
    using MeltaTor.BusinessObject.Model.RequestDTO;
    using MeltaTor.BusinessObject.ResourceFile;
    using MeltaTor.BusinessObject.Validate;
    using MeltaTor.BusinessObject.ViewModel.AccountDetails;
    using MeltaTor.BusinessObject.ViewModel.UploadModel;
    using MeltaTor.BusinessObject.ViewModel.UploadModel.XMLHandler;
    using MeltaTor.Core;
    using MeltaTor.Core.AccountClientVerify;
    using MeltaTor.Core.UploadVerification;
    using MeltaTor.Services.Services.FolderService;
    using MeltaTor.Services.Services.UploadServices;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using Microsoft.Office.Interop.Outlook;
    using Newtonsoft.Json;
    using Application = System.Windows.Forms.Application;
    using Exception = System.Exception;

    #endregion Namespaces

    /// <summary>
    /// Manager user related service functionalities.
    /// </summary>
    public static class AppManager
    {
        #region Properties

        /// <summary>
        /// Holds the reply of the latest FileUpload call and is read by CheckNotificationSetting.
        /// When a retry runs, the inner FileUpload overwrites it, so the outer call returns
        /// whatever the inner call left here.
        /// </summary>
        public static string responseMessage;

        #endregion Properties

        #region Methods

        /// <summary>
        /// To show loader on Active form , Invoked from using statement for upload , down and another operation
        /// </summary>
        public static void ShowLoaderOnActiveForm()
        {
            // With no open form, indexing OpenForms[0] throws; that is logged here and not
            // rethrown, so callers can wrap any operation in show and hide calls without guarding.
            try
            {
                // UseWaitCursor covers the first open form and its child controls, while
                // Cursor.Current switches the cursor at once for the current thread.
                Application.OpenForms[0].UseWaitCursor = true;
                Cursor.Current = Cursors.WaitCursor;
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
        }

        /// <summary>
        /// Hides the loader on the active form.
        /// </summary>
        public static void HideLoaderOnActiveForm()
        {
            // Mirrors ShowLoaderOnActiveForm, including logging the exception when no form is
            // open.
            try
            {
                Application.OpenForms[0].UseWaitCursor = false;
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
        }

        /// <summary>
        /// Notify  User based on Selection from setting UI .
        /// </summary>
        public static void NotifyUser(CommonParameter notificationParameter, string reponseMessage)
        {
            try
            {
                // Only this exact reply text opens a dialog; any other failure text passes through
                // with no message to the user.
                if (reponseMessage == "A file with the same name already exists, please choose another name.")
                {
                    // The type is written onto the caller's parameter object, so the caller sees
                    // it changed after the call.
                    notificationParameter.NotificationType = NotificationTypes.FileExistNotification;
                    var shownotification = new MeltaTor.Notification.ShowNotification(notificationParameter);
                    // The notification is modal, and a form shown with ShowDialog is not disposed
                    // when closed, hence the explicit Dispose.
                    shownotification.ShowDialog();
                    shownotification.Dispose();
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
        }

        /// <summary>
        /// File upload to Belnoren.
        /// </summary>
        public static string FileUpload(CommonParameter commonParameter)
        {
            // Constant true, compared against the success flag parsed from the reply.
            bool isValidate = true;
            try
            {
                // Cleared at the start so that, with no saved user record, the method returns this
                // empty string and not a previous call's reply.
                responseMessage = string.Empty;
                // ParameterList is positional: 0 replace status, 1 source file path, 2 vault path,
                // 3 mail item, 4 sync-one flag, 5 sync-all flag, 6 background flag. Any caller
                // that reorders or shortens the list throws here, and the outer catch only logs it
                // and returns an empty string.
                string fileReplaceStatus = Convert.ToString(Convert.ToInt32(commonParameter.ParameterList[0]));
                string filePath = Convert.ToString(commonParameter.ParameterList[1]);
                string belnoRenPathToUpload = Convert.ToString(commonParameter.ParameterList[2]);
                var mailItem = (MailItem)commonParameter.ParameterList[3];
                // Convert.ToBoolean on a null slot returns false, so a missing flag behaves as
                // false.
                bool isSyncOne = Convert.ToBoolean(commonParameter.ParameterList[4]);
                bool isSyncAll = Convert.ToBoolean(commonParameter.ParameterList[5]);
                bool isBackGroundUpload = Convert.ToBoolean(commonParameter.ParameterList[6]);
                // Null means no saved login; the whole upload is then skipped.
                DTOUserDeatail dtoUserDetail = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(MeltaTor.BusinessObject.Model.RequestDTO.DTOUserDeatail), "Setting");
                if (dtoUserDetail != null)
                {
                    string fileName = FileValidation.ReplaceInvalidChars(Path.GetFileNameWithoutExtension(filePath));
                    // File upload to belnoren selected account method.
                    responseMessage = Uploader.UploadFileToBelnoRenSelectedAccount(belnoRenPathToUpload, filePath, dtoUserDetail.EmailId, dtoUserDetail.delegateToken, Convert.ToInt32(fileReplaceStatus));
                    Envelope envelope = null;
                    // Only replies that begin with '<' after leading whitespace are parsed as an
                    // envelope; an empty or non-XML reply goes straight to the notification check
                    // at the else branch.
                    if (!string.IsNullOrEmpty(responseMessage) && responseMessage.TrimStart().StartsWith("<"))
                    {
                        // Malformed XML makes Deserialize throw, and the outer catch logs it while
                        // responseMessage still holds the raw reply.
                        XmlSerializer ser = new XmlSerializer(typeof(Envelope));
                        using (TextReader reader = new StringReader(responseMessage))
                        {
                            envelope = (Envelope)ser.Deserialize(reader);
                        }
                        {
                            // isValidate is always true, so this tests whether the vault reported
                            // success. A missing Error element makes envelope.Error null and throws,
                            // and the outer catch logs it.
                            if (Convert.ToBoolean(envelope.Error.Success) == isValidate)
                            {
                                // A null mail item means a plain file upload: the reply's link,
                                // name and description are returned instead of a sync status.
                                if (mailItem != null)
                                {
                                    if (mailItem != null)
                                    {
                                        // The delegate turns the two flags into one mode name; the
                                        // switch handles the three names and warns on any other.
                                        SyncingDelegates.FuncGetSyncSelection getSyncSelection = Utility.GetSyncSelection;
                                        var syncSelection = getSyncSelection(isSyncOne, isSyncAll);

                                        switch (syncSelection)
                                        {
                                            case "SyncOne":
                                                // ParameterList[3] is the same object already held
                                                // in mailItem.
                                                AddSyncedStatus("Sync'd One", (MailItem)commonParameter.ParameterList[3]);
                                                break;

                                            case "SyncAll":
                                                AddSyncedStatus("Sync'd All", (MailItem)commonParameter.ParameterList[3]);
                                                break;

                                            case "SyncConversation":
                                                AddSyncedStatus("Sync'd Conversation", (MailItem)commonParameter.ParameterList[3]);
                                                break;

                                            default:
                                                MessageControl.ShowWarningMessageBox(CommonResource.ErrorEmailSyncProcessSelection);
                                                break;
                                        }
                                        // Set to "Success" after any branch of the switch,
                                        // including the warning case; AddSyncedStatus reports its
                                        // own outcome through message boxes.
                                        responseMessage = "Success";
                                    }
                                }
                                else
                                {
                                    // Joined with semicolons: a reply with link L, name N and
                                    // description D returns "L;N;D" to the caller, who has to
                                    // split it.
                                    responseMessage = envelope.Message.Link_uri + ";" + envelope.Message.Name + ";" + envelope.Message.Description;
                                }
                            }
                            else
                            {
                                // The service answered but reported failure, so the stored
                                // notification setting decides between a retry and a message.
                                CheckNotificationSetting(commonParameter);
                            }
                        }
                    }
                    else
                    {
                        // Reply was empty or not XML; handled the same way as a reported failure.
                        CheckNotificationSetting(commonParameter);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a retry, ends here; the method then returns
                // whatever responseMessage held at that moment.
                LogMessage.LogError(ex);
            }
            return responseMessage;
        }

        /// <summary>
        /// Check Notification setting
        /// </summary>
        private static void CheckNotificationSetting(CommonParameter commonParameter)
        {
            // For a plain file upload with no mail item this method does nothing, so no retry and
            // no notification happen.
            try
            {
                var mailItem = (MailItem)commonParameter.ParameterList[3];
                if (mailItem != null)
                {
                    string userEmails = string.Empty;
                    // Per-address settings saved under the NotificationSetting key; null means
                    // none were ever saved.
                    NotificationSettingModel notificationSetting = (NotificationSettingModel)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(MeltaTor.BusinessObject.Model.NotificationSetting.NotificationSettingModel), "NotificationSetting");
                    if (notificationSetting != null)
                    {
                        string outlookFolderName = (mailItem.Parent as Folder).Name;
                        // Only Inbox and Sent Items pick an address; mail in any other folder
                        // keeps an empty userEmails and matches only a setting stored with an
                        // empty address.
                        switch (outlookFolderName)
                        {
                            case "Inbox":
                                // Inbox mail is keyed by the sender; Sent Items is keyed by the
                                // whole joined "To" string, such as "a@x;b@y;", which a stored
                                // EmailId must match exactly, trailing semicolon included.
                                userEmails = GetSenderEmailAddress(mailItem);
                                break;
                            case "Sent Items":
                                userEmails = GetReceiverEmailAddress(mailItem);
                                break;
                        }

                        // Find returns the first setting with both the same address and the same
                        // folder name, or null.
                        var savedSetting = notificationSetting.notificaionSettingFields.Find(p => (p.EmailId == userEmails) && (p.OutlookFolderName == outlookFolderName));
                        // The stored replace status is tried once: an upload that already ran with
                        // it and still failed is not sent again.
                        if (savedSetting != null && Convert.ToInt32(commonParameter.ParameterList[0]) != savedSetting.FileReplaceStatus)
                        {
                            // Written into the caller's list, so the caller sees the stored status
                            // in slot 0 once FileUpload returns.
                            commonParameter.ParameterList[0] = savedSetting.FileReplaceStatus;
                            // This call runs again with the stored replace status now written into
                            // slot 0 of the same list.
                            FileUpload(commonParameter);
                        }
                        else
                        {
                            // Uses the shared reply from the failed upload; only the "file exists"
                            // text shows a dialog.
                            NotifyUser(commonParameter, responseMessage);
                        }
                    }
                    else
                    {
                        // With no saved notification settings there is nothing to retry with, so
                        // only the notification is tried.
                        NotifyUser(commonParameter, responseMessage);
                    }
                }
            }
            catch
            {
                // Exceptions are passed up to FileUpload, whose catch logs them.
                throw;
            }
        }

        /// <summary>
        /// Update the description of uploaded file(s).
        /// </summary>
        public static string UpdateDescription(string BelnoRenPathToUpload, string fileName, string description)
        {
            try
            {
                // This local shadows the static field, so updating a description leaves
                // FileUpload's reply untouched.
                string responseMessage = string.Empty;
                DTOUserDeatail dtoUserDetail = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(MeltaTor.BusinessObject.Model.RequestDTO.DTOUserDeatail), "Setting");
                if (dtoUserDetail != null)
                {
                    // Header value is Base64 of the ASCII text "email:token"; for email "a" and
                    // token "b" the text "a:b" encodes to "YTpi". Characters outside ASCII become
                    // '?' before encoding.
                    string delegationHeaderValue = Convert.ToBase64String(Encoding.ASCII.GetBytes(dtoUserDetail.EmailId + ":" + dtoUserDetail.delegateToken));
                    // The service returns JSON; a reply without an error object throws here and
                    // reaches the caller through the rethrow.
                    CreateFileHandler updatDescriptionResult = JsonConvert.DeserializeObject<CreateFileHandler>(UploadServices.UpdateDescriptionApi(BelnoRenPathToUpload, fileName, delegationHeaderValue, description));
                    // On a reported failure the result stays an empty string, the same as with no
                    // saved user record.
                    if (updatDescriptionResult.error.success)
                    {
                        responseMessage = updatDescriptionResult.message.description;
                    }
                }
                return responseMessage;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Create new folder in BelnoRen.
        /// </summary>
        public static string CreateNewFolder(string BelnoRenPathToUpload)
        {
            // Returns "Success", the service's error text, or an empty string when there is no
            // user record or an exception was logged.
            bool isValidate = true;
            string msg = string.Empty;
            try
            {
                DTOUserDeatail dtoUserDetail = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(MeltaTor.BusinessObject.Model.RequestDTO.DTOUserDeatail), "Setting");
                if (dtoUserDetail != null)
                {
                    // Same "email:token" Base64 header as in UpdateDescription.
                    string delegationHeaderValue = Convert.ToBase64String(Encoding.ASCII.GetBytes(dtoUserDetail.EmailId + ":" + dtoUserDetail.delegateToken));
                    CreateFileHandler createNewFolderResult = JsonConvert.DeserializeObject<CreateFileHandler>(BelnoRenFolderService.CreateFolder(BelnoRenPathToUpload, delegationHeaderValue));
                    var status = createNewFolderResult.error.success;
                    if (status == isValidate)
                    {
                        msg = "Success";
                    }
                    else
                    {
                        // The service's own error text is passed back for the caller to display.
                        msg = createNewFolderResult.error.error_text;
                    }
                }
            }
            catch (Exception ex) { LogMessage.LogError(ex); }
            return msg;
        }

        /// <summary>
        /// Rename folder in BelnoRen.
        /// </summary>
        public static string RenameFolder(string BelnoRenPathToUpload, string folder)
        {
            // Same result rules as CreateNewFolder: "Success", the service's error text, or empty.
            bool isValidate = true;
            string msg = string.Empty;
            try
            {
                DTOUserDeatail dtoUserDetail = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(MeltaTor.BusinessObject.Model.RequestDTO.DTOUserDeatail), "Setting");
                if (dtoUserDetail != null)
                {
                    string delegationHeaderValue = Convert.ToBase64String(Encoding.ASCII.GetBytes(dtoUserDetail.EmailId + ":" + dtoUserDetail.delegateToken));
                    // The folder argument travels with the path and header to the rename call.
                    CreateFileHandler RenameFolderResult = JsonConvert.DeserializeObject<CreateFileHandler>(BelnoRenFolderService.RenameFolder(BelnoRenPathToUpload, delegationHeaderValue, folder));
                    var status = RenameFolderResult.error.success;
                    if (status == isValidate)
                    {
                        msg = "Success";
                    }
                    else
                    {
                        msg = RenameFolderResult.error.error_text;
                    }
                }
            }
            catch (Exception ex) { LogMessage.LogError(ex); }
            return msg;
        }

        /// <summary>
        /// Delete folder in BelnoRen.
        /// </summary>
        public static string DeleteFolder(string BelnoRenPathToUpload)
        {
            // Same result rules as CreateNewFolder, except that an exception is logged and then
            // rethrown, so callers must catch it.
            bool isValidate = true;
            string msg = string.Empty;
            try
            {
                DTOUserDeatail dtoUserDetail = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(MeltaTor.BusinessObject.Model.RequestDTO.DTOUserDeatail), "Setting");
                if (dtoUserDetail != null)
                {
                    string delegationHeaderValue = Convert.ToBase64String(Encoding.ASCII.GetBytes(dtoUserDetail.EmailId + ":" + dtoUserDetail.delegateToken));
                    CreateFileHandler DeleteFolderResult = JsonConvert.DeserializeObject<CreateFileHandler>(BelnoRenFolderService.DeleteFolder(BelnoRenPathToUpload, delegationHeaderValue));
                    var status = DeleteFolderResult.error.success;
                    if (status == isValidate)
                    {
                        msg = "Success";
                    }
                    else
                    {
                        msg = DeleteFolderResult.error.error_text;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
                // Unlike the create and rename calls, the failure reaches the caller after
                // logging.
                throw;
            }
            return msg;
        }

        /// <summary>
        /// Create local email file path .
        /// </summary>
        public static string GetEmailFileLocalPath(string fileDirectoryType, string fileName)
        {
            // Returns an empty string for any directory type other than "EmailFiles\\", though the
            // folder is still created.
            string localPath = string.Empty;
            // The folder is under the user's temporary folder, which can be written to whatever the
            // process's current directory is. fileDirectoryType must end in '\\' for the file name
            // to be joined as a path segment.
            string directoryPath = Path.Combine(Path.GetTempPath(), "BelnoRen\\SVWidgets\\EmailCapture\\Temp" + fileDirectoryType);
            // CreateDirectory also creates any missing parent folders in the path.
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }
            // The cleaned name is joined directly to directoryPath, relying on the trailing '\\'
            // of the type.
            string localFileName = FileValidation.ReplaceInvalidChars(fileName);
            if (fileDirectoryType == "EmailFiles\\")
            {
                localPath = directoryPath + localFileName + ".msg";
            }
            return localPath;
        }

        /// <summary>
        /// Add sync report.
        /// </summary>
        private static void AddSyncedStatus(string syncedType, MailItem applicaionExplorerSelection)
        {
            try
            {
                // AssignToSync returns an int matched against StatusReport values; any other value
                // falls through the switch with no action.
                SyncingDelegates.FuncAssignSyncStatus assignToSync = Utility.AssignToSync;
                switch (assignToSync(applicaionExplorerSelection, syncedType))
                {
                    case (int)StatusReport.Success:
                        {
                            // Guards the OpenForms[0] access for the case where no form is open.
                            if (Application.OpenForms.Count > 0)
                            {
                                // On success the first open form is hidden, not closed, so it
                                // stays in OpenForms. This can run on a worker thread, so the hide
                                // runs on the form's own thread.
                                Application.OpenForms[0].Invoke(new MethodInvoker(Application.OpenForms[0].Hide));
                            }
                            break;
                        }

                    case (int)StatusReport.Fail:
                        {
                            // Sync failure is shown as a warning, and FileUpload still returns
                            // "Success".
                            MessageControl.ShowWarningMessageBox(CommonResource.ErrorEmailSyncProcessFailed);
                            break;
                        }

                    case (int)StatusReport.Error:
                        {
                            MessageControl.ShowErrorMessageBox(CommonResource.ErrorEmailSyncProcessError);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
        }

        /// <summary>
        /// Fetch sender email address.
        /// </summary>
        public static string GetSenderEmailAddress(MailItem mail)
        {
            // A mail with no sender yields an empty string.
            AddressEntry sender = mail.Sender;
            if (sender == null)
            {
                return string.Empty;
            }

            string emailAdd = string.Empty;
            // For Exchange senders the SMTP address comes from the ExchangeUser; other senders use
            // SenderEmailAddress as it stands.
            if (sender.AddressEntryUserType == OlAddressEntryUserType.olExchangeUserAddressEntry || sender.AddressEntryUserType == OlAddressEntryUserType.olExchangeRemoteUserAddressEntry)
            {
                //Use the ExchangeUser object PrimarySMTPAddress
                ExchangeUser exchUser = sender.GetExchangeUser();
                // GetExchangeUser or its address can be null; the result is then an empty string.
                if (exchUser != null)
                {
                    if (exchUser.PrimarySmtpAddress != null)
                    {
                        emailAdd = exchUser.PrimarySmtpAddress;
                    }
                }
            }
            else
            {
                emailAdd = mail.SenderEmailAddress;
            }
            return emailAdd;
        }

        /// <summary>
        /// To Identify whether the BelnoRen tip should be visible for the email.
        /// </summary>
        public static bool IsBelnoRenTipVisible(MailItem mailItem)
        {
            // Starts visible, so a saved setting that is missing leaves the tip shown.
            bool isVisible = true;
            try
            {
                // The tip is considered only for a mail with no recipients yet. With no saved
                // content setting it stays visible, and it is hidden when IsBelnoRenChecked is set.
                if (mailItem.Recipients.Count == 0)
                {
                    ContentSettingModel contentSetting = (ContentSettingModel)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(MeltaTor.BusinessObject.Model.EmailTemplate.ContentSettingModel), "ContentSetting");
                    if (contentSetting != null)
                    {
                        if (contentSetting.IsBelnoRenChecked)
                        {
                            isVisible = false;
                        }
                        else
                        {
                            isVisible = true;
                        }
                    }
                }
                else
                {
                    isVisible = false;
                }
            }
            catch
            {
                // Exceptions, for example from reading the recipients or settings, propagate to
                // the caller.
                throw;
            }
            return isVisible;
        }

        /// <summary>
        /// Fetch receiver email addresses.
        /// </summary>
        public static string GetReceiverEmailAddress(MailItem mail)
        {
            // With no sender the result is empty, whatever recipients the mail has.
            if (mail.Sender == null)
            {
                return string.Empty;
            }

            string emailAdd = string.Empty;
            // Only "To" recipients are collected; CC and BCC entries are skipped.
            foreach (Recipient recipient in mail.Recipients)
            {
                if (recipient.Type == (int)OlMailRecipientType.olTo)
                {
                    PropertyAccessor oPropAccessor = recipient.PropertyAccessor;
                    // Each address is read through the PropertyAccessor and followed by ';', so
                    // two To recipients give "a@x;b@y;".
                    emailAdd += "" +
                    oPropAccessor.GetProperty("http://schemas.microsoft.com/mapi/proptag/0x39FE001E") + ";";
                }
            }

            return emailAdd;
        }

        /// <summary>
        /// Set Sync Status ready to sync..
        /// </summary>
        public static void SetReadySyncStatus(MailItem mailItem)
        {
            try
            {
                mailItem.UserProperties.Find("BelnoRen");
                // The last argument adds the property to the folder's fields as well as to this
                // item.
                mailItem.UserProperties.Add("BelnoRen", OlUserPropertyType.olText, true);
                mailItem.UserProperties["BelnoRen"].Value = "Ready To Sync";
                // Save persists the property on the item; any failure, such as a read-only item,
                // is logged and not rethrown.
                mailItem.Save();
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
        }

        /// <summary>
        /// Remove Sync Status .
        /// </summary>
        public static void RemoveReadySyncStatus(MailItem mailItem)
        {
            // The property is added before it is cleared, so the indexer below finds it even on a
            // mail that never had it. Of the categories only the sync markers are removed; the
            // user's own stay.
            mailItem.UserProperties.Add("BelnoRen", OlUserPropertyType.olText, false);
            // Clearing the value leaves the property itself on the item.
            mailItem.UserProperties["BelnoRen"].Value = null;
            // Categories are split on commas, trimmed and empties dropped: if SyncStatusCategories
            // holds S, "Red, S,, Blue" becomes "Red, Blue". A null list is treated as empty.
            mailItem.Categories = string.Join(", ", (mailItem.Categories ?? string.Empty).Split(',').Select(category => category.Trim()).Where(category => category.Length > 0 && !Utility.SyncStatusCategories.Contains(category)));
            // Unlike SetReadySyncStatus there is no catch here, so a save failure reaches the
            // caller.
            mailItem.Save();
        }

        /// <summary>
        /// Save selected mail item for upload.
        /// </summary>
        public static string SaveSelectedMailItemOnLocal(MailItem selectedMailItem)
        {
            // The raw Subject is searched for a prefix below, but the prefix is then removed from
            // this validated subject.
            string mailSubject = Utility.ValdatedSubject(selectedMailItem);
            string removedPrefix = string.Empty;
            // Only the first entry of RepliedEmailSuffix found in the subject is used, even when
            // several occur.
            for (int i = 0; i < AppConstant.RepliedEmailSuffix.Length; i++)
            {
                if (selectedMailItem.Subject != null && selectedMailItem.Subject.Contains(AppConstant.RepliedEmailSuffix[i]))
                {
                    removedPrefix = AppConstant.RepliedEmailSuffix[i];
                    break;
                }
            }
            string fileName = string.Empty;
            if (string.IsNullOrEmpty(removedPrefix))
            {
                // Appending the ConversationID means the same subject in different conversations
                // gives different files; with a prefix P removed, "P Plan" and "Plan" in one
                // conversation share a file name.
                fileName = (mailSubject + "_" + selectedMailItem.ConversationID);
            }
            else
            {
                // Replace removes every occurrence of the prefix, not only the leading one.
                fileName = (mailSubject.Replace(removedPrefix, string.Empty) + "_" + selectedMailItem.ConversationID);
            }
            // Removes the leading space left behind once a prefix is stripped.
            fileName = fileName.TrimStart();
            string fileLocalPath = GetEmailFileLocalPath("EmailFiles\\", fileName);

            // Setting body format to HTML.
            selectedMailItem.BodyFormat = OlBodyFormat.olFormatHTML;

            // Saving item.
            selectedMailItem.SaveAs(fileLocalPath, OlSaveAsType.olMSG);
            selectedMailItem.Save();
            return fileLocalPath;
        }

        /// <summary>
        /// Unsyncing email item.
        /// </summary>
        public static void UnsyncEmailItem(string emailToRemove)
        {
            // Removing item from inbox and sent box xml setting files.
            UserSettings.RemoveFromXml(emailToRemove, "InboxSync");
            // The address is removed from both sync lists whichever one held it, and the success
            // message is shown either way.
            UserSettings.RemoveFromXml(emailToRemove, "SentboxSync");
            MessageControl.ShowSucessMessageBox(CommonResource.UnsyncEmail);
        }

        /// <summary>
        /// Checks that every Exchange recipient of a mail has at least the requested permission on
        /// the target before a link is sent, and offers a permission form for each one who does
        /// not.
        /// </summary>
        public static void GetAccessStatus(GetAccessMethodParameters getAccessMethodParameters)
        {
            List<EmailAccessStatus> emailAccessStatuses = new List<EmailAccessStatus>();
            try
            {
                // Outlook collections are 1-based, hence the loop from 1 to Count inclusive.
                for (int i = 1; i <= getAccessMethodParameters.mailToAddLink.Recipients.Count; i++)
                {
                    // Recipients that do not resolve to an Exchange user are left out of the check
                    // entirely.
                    if (getAccessMethodParameters.mailToAddLink.Recipients[i].AddressEntry.GetExchangeUser() != null)
                    {
                        emailAccessStatuses.Add(new EmailAccessStatus
                        {
                            EmailAddress = getAccessMethodParameters.mailToAddLink.Recipients[i].AddressEntry.GetExchangeUser().PrimarySmtpAddress,
                            DisplayName = getAccessMethodParameters.mailToAddLink.Recipients[i].Name,
                        });
                    }
                }

                // When no recipient resolved to an Exchange user, an error message is shown
                // instead of any access check.
                if (emailAccessStatuses.Count > 0)
                {
                    string belnorenFilePath = string.Empty;
                    // For a file node the access list is read from its parent folder; any other
                    // node uses its own full path.
                    switch (getAccessMethodParameters.NodeType)
                    {
                        case AppConstant.FileNodeType:
                            belnorenFilePath = getAccessMethodParameters.selectedNodeParentFolder;
                            break;

                        default:
                            belnorenFilePath = getAccessMethodParameters.selectedNodeFullPath;
                            break;
                    }
                    // Fetches the access entries on the chosen path for the signed-in user's
                    // token.
                    List<Ace> emailAccessListStatus = AccountClient.GetEmailAccessStatus(getAccessMethodParameters.delegationToken, getAccessMethodParameters.userEmail, belnorenFilePath);
                    for (int index = 0; index < emailAccessStatuses.Count; index++)
                    {
                        // A recipient counts as having access only when an ACE has the same
                        // address, in any letter case, and permissions at or above the requested
                        // level.
                        if (emailAccessListStatus.Exists(p => string.Equals(p.email, emailAccessStatuses[index].EmailAddress, StringComparison.OrdinalIgnoreCase) && p.permissions >= getAccessMethodParameters.permissionType))
                        {
                            emailAccessStatuses[index].IsAccess = true;
                        }
                    }

                    // When every recipient already has access, nothing is shown and the method
                    // just returns.
                    if (!emailAccessStatuses.TrueForAll(p => p.IsAccess))
                    {
                        string displayMessage = string.Empty;
                        displayMessage = displayMessage + "Sending link to: " + getAccessMethodParameters.selectedNodeFullPath + " \n";
                        displayMessage = displayMessage + CommonResource.UserAccesssWarningMsg;
                        for (int index = 0; index < emailAccessStatuses.Count; index++)
                        {
                            if (emailAccessStatuses[index].IsAccess == false)
                            {
                                displayMessage = displayMessage + " " + emailAccessStatuses[index].EmailAddress + " \n";
                            }
                        }
                        displayMessage = displayMessage + CommonResource.AddFolderWarningMsg;
                        // DefaultDesktopOnly shows the box on the active desktop without an owner
                        // form; answering No skips all permission forms.
                        if (MessageBox.Show(displayMessage, "User without access", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly) == DialogResult.Yes)
                        {
                            // One modal permission form opens per recipient without access, one
                            // after another in list order.
                            for (int index = 0; index < emailAccessStatuses.Count; index++)
                            {
                                if (emailAccessStatuses[index].IsAccess == false)
                                {
                                    MeltaTor.AccessPermission.AccessPermissionForm accessPermission = new MeltaTor.AccessPermission.AccessPermissionForm(emailAccessStatuses[index].DisplayName, emailAccessStatuses[index].EmailAddress, getAccessMethodParameters.selectedNodeAccountName, getAccessMethodParameters.selectedNodeVault, belnorenFilePath, getAccessMethodParameters.selectedNodeFullPath, getAccessMethodParameters.permissionType);
                                    accessPermission.ShowDialog();
                                    accessPermission.BringToFront();
                                    accessPermission.Dispose();
                                }
                            }
                        }
                    }
                }
                else
                {
                    MessageControl.ShowErrorMessageBox(CommonResource.EmailValidationMsg);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Shows the given form when the saved record says the token is valid; otherwise, or with
        /// no saved record, shows the login form on top.
        /// </summary>
        public static void CheckIfLogin(Form formToOpenUserLoggedIn)
        {
            new UserSetupForm();
            DTOUserDeatail dtoUserDetail = new DTOUserDeatail();
            //To Check data in settings file!
            dtoUserDetail = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(MeltaTor.BusinessObject.Model.RequestDTO.DTOUserDeatail), "Setting");
            if (dtoUserDetail != null)
            {
                // The stored flag is decrypted and parsed as a bool; only "True" in any letter
                // case shows the form, and text that is not a bool throws to the caller.
                if (Convert.ToBoolean(Cryptography.DecryptText(dtoUserDetail.isTokenValid)))
                {
                    formToOpenUserLoggedIn.Show();
                }
                else
                {
                    UserSetupForm form = new UserSetupForm();
                    form.Show();
                    form.TopMost = true;
                }
            }
            else
            {
                UserSetupForm form = new UserSetupForm();
                form.Show();
                form.TopMost = true;
            }
        }

        /// <summary>
        /// To Save User Settings
        /// </summary>
        public static bool SaveUserSettings(BusinessObject.ViewModel.Auth.MainResponse.PinBasedAuthenticationHandler userDetails, string authorizationPIN, bool rememberMe_checkBoxStatus, string UserID)
        {
            // Constant true, compared with the service's success flag.
            bool validateUser = true;
            bool isLoginSuccessfull = false;
            try
            {
                new UserSetupForm();
                DTOUserDeatail dtoUserDetail = new DTOUserDeatail();
                if (userDetails.error.success)
                {
                    DateTime currentTime, expirationTime;
                    currentTime = DateTime.Now;
                    // Expiry is the local time plus the token lifetime in seconds: a 3600-second
                    // token issued at 10:00 expires at 11:00.
                    expirationTime = currentTime.AddSeconds(userDetails.message.expires);
                    dtoUserDetail.delegateToken = userDetails.message.token;
                    dtoUserDetail.isloginSuccess = Cryptography.EncryptText(userDetails.error.success.ToString());
                    // Stored as culture-formatted local time text, which
                    // PinBasedValiadteUserSetting parses back with Convert.ToDateTime.
                    dtoUserDetail.ExpirationTime = Cryptography.EncryptText(expirationTime.ToString());
                    dtoUserDetail.EmailId = UserID;
                    dtoUserDetail.isTokenValid = Cryptography.EncryptText(dtoUserDetail.isTokenValid);
                    if (rememberMe_checkBoxStatus)
                    {
                        // The PIN is kept only when the remember-me box is ticked.
                        dtoUserDetail.Pin = Cryptography.EncryptText(authorizationPIN);
                    }
                    var status = userDetails.error.success;
                    if (status == validateUser)
                    {
                        // Saves the login record, then default content settings, on each
                        // successful login.
                        UserSettings.SaveUserSettings("BelnoRen_Outlook", dtoUserDetail, "Setting");
                        ContentSettingModel contentSetting = new ContentSettingModel()
                        {
                            BackGroundColorCode = "#FDFBD9",
                            FontColor = "Black",
                            Font = "10pt Arial",
                            IsOverWrite = true,
                            MailExplorerSetting = "Upload Emails",
                            ReadMailButtonSetting = "Upload Attachments",
                        };
                        UserSettings.SaveUserSettings("BelnoRen_Outlook", contentSetting, "ContentSetting");
                    }
                    else
                    {
                        isLoginSuccessfull = false;
                    }
                    // Reached whenever the service reported success, so the result is true at this
                    // point.
                    isLoginSuccessfull = true;
                }
                else
                {
                    isLoginSuccessfull = false;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(" -> Writing App version: " + ex);
                LogMessage.LogError(ex);
            }
            // False when the service reported failure or an exception was logged.
            return isLoginSuccessfull;
        }

        /// <summary>
        /// Returns true only when a login record exists and its decrypted expiry time is later than
        /// now.
        /// </summary>
        public static bool PinBasedValiadteUserSetting()
        {
            DTOUserDeatail dtoUserDetail = new DTOUserDeatail();
            dtoUserDetail = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(MeltaTor.BusinessObject.Model.RequestDTO.DTOUserDeatail), "Setting");
            try
            {
                // A decrypt or parse failure is logged and the method falls through to false.
                if (dtoUserDetail != null && Convert.ToDateTime(Cryptography.DecryptText(dtoUserDetail.ExpirationTime)) > DateTime.Now)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return false;
        }

        public static void CloseAllOpenWindows()
        {
            // Runs backwards because closing a form removes it from OpenForms and shifts the later
            // indices.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                // Forms are matched by Name, so the login form stays open.
                if (Application.OpenForms[i].Name != "UserSetupForm")
                {
                    // Invoke waits until the delegate has run on the form's thread, so the
                    // captured i still points to the same form when Close runs.
                    Application.OpenForms[i].Invoke((MethodInvoker)delegate
                    {
                        Application.OpenForms[i].Close();
                    });
                }
            }
        }

        #endregion Methods
    }
}
