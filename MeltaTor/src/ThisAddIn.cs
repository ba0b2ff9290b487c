using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using MeltaTor.BusinessObject.Logging;
using MeltaTor.BusinessObject.Manager.EncryptionDecryption;
using MeltaTor.BusinessObject.Model.ExecutionDependency;
using MeltaTor.BusinessObject.Model.SyncDTO;
using MeltaTor.Common;
using Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace MeltaTor
{
    public partial class ThisAddIn
    {
        private Outlook.Items inboxItems;
        private Outlook.Items sentItems;

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            // Trace, which LogMessage writes to, goes into this session's log file; the oldest logs
            // beyond the kept number are removed first.
            UserSettings.PruneLogFiles("BelnoRen_Outlook");
            Trace.Listeners.Add(new TextWriterTraceListener(UserSettings.GetLogFilePath("BelnoRen_Outlook")));
            Trace.AutoFlush = true;

            // The saved sync rules act on each mail that arrives in the Inbox or is filed in Sent Items.
            inboxItems = Application.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox).Items;
            inboxItems.ItemAdd += Items_ItemAdd;
            sentItems = Application.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderSentMail).Items;
            sentItems.ItemAdd += Items_ItemAdd;
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            Trace.Flush();
        }

        /// <summary>
        /// Uploads a new mail into the folder of the sync rule that covers it: its conversation's rule, else
        /// the rule of its sender (Inbox) or of one of its To recipients (Sent Items). The upload runs in
        /// the background, and a name clash is settled as AppManager.FileUpload does.
        /// </summary>
        private void Items_ItemAdd(object item)
        {
            try
            {
                if (!(item is Outlook.MailItem mail))
                {
                    return;
                }
                bool isInbox = (mail.Parent as Outlook.Folder).Name == "Inbox";
                string syncingPath = null;
                bool syncAll = false;
                var conversationRules = UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOMailSyncConversation), "ConversationSync") as DTOMailSyncConversation;
                var conversationRule = conversationRules?.MailItems.Find(p => p.ConversationId == Cryptography.EncryptText(mail.ConversationID));
                if (conversationRule != null)
                {
                    syncingPath = Cryptography.DecryptText(conversationRule.svSyncingPath);
                }
                else
                {
                    var addressRules = UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOMailSync), isInbox ? "InboxSync" : "SentboxSync") as DTOMailSync;
                    string[] addresses = isInbox ? new[] { AppManager.GetSenderEmailAddress(mail) } : AppManager.GetReceiverEmailAddress(mail).Split(';');
                    var addressRule = addressRules?.MailItems.Find(p => addresses.Any(address => address != string.Empty && p.EmailFrom == Cryptography.EncryptText(address)));
                    syncingPath = addressRule == null ? null : Cryptography.DecryptText(addressRule.svSyncingPath);
                    syncAll = true;
                }
                if (syncingPath != null)
                {
                    // Slots 4 and 5 select the sync status the mail gets ("Sync'd All", or "Sync'd
                    // Conversation" when both are false); slot 6 marks a background upload.
                    var commonParameter = new CommonParameter { ParameterList = new List<object> { 0, AppManager.SaveSelectedMailItemOnLocal(mail), syncingPath, mail, false, syncAll, true } };
                    AppManager.FileUpload(commonParameter);
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
        }

        /// <summary>The add-in's ribbon XML, which Outlook asks for besides the designer ribbons.</summary>
        protected override IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return new ContextMenu();
        }

        private void InternalStartup()
        {
            this.Startup += new EventHandler(ThisAddIn_Startup);
            this.Shutdown += new EventHandler(ThisAddIn_Shutdown);
        }
    }
}
