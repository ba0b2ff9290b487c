using System;
using System.Linq;
using System.Windows.Forms;
using MeltaTor.BusinessObject.Enum;
using MeltaTor.BusinessObject.Logging;
using MeltaTor.BusinessObject.ViewModel.AccountDetails;
using MeltaTor.Services.Services.AccountServices;
using Newtonsoft.Json;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace MeltaTor.BusinessObject.Manager
{
    public static class Utility
    {
        /// <summary>The categories that mark a synced mail, one per sync option.</summary>
        public static readonly string[] SyncStatusCategories = { "Sync'd One", "Sync'd All", "Sync'd Conversation" };

        /// <summary>Above this many children a folder counts as large.</summary>
        private const long LargeFolderChildCount = 50;

        public static bool IsNull(object value) => value == null;

        /// <summary>"SyncOne", else "SyncAll", else "SyncConversation".</summary>
        public static string GetSyncSelection(bool syncOne, bool syncAll) => syncOne ? "SyncOne" : syncAll ? "SyncAll" : "SyncConversation";

        /// <summary>
        /// Marks the mail as synced with the given status ("Sync'd One", "Sync'd All" or "Sync'd
        /// Conversation"): as a category and in the "BelnoRen" user property, then saves it.
        /// </summary>
        public static int AssignToSync(Outlook.MailItem mail, string syncedType)
        {
            if (mail == null)
            {
                return (int)StatusReport.Fail;
            }
            try
            {
                if (string.IsNullOrEmpty(mail.Categories))
                {
                    mail.Categories = syncedType;
                }
                else if (!mail.Categories.Split(',').Any(category => category.Trim() == syncedType))
                {
                    mail.Categories += ", " + syncedType;
                }
                mail.UserProperties.Add("BelnoRen", Outlook.OlUserPropertyType.olText, true).Value = syncedType;
                mail.Save();
                return (int)StatusReport.Success;
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
                return (int)StatusReport.Error;
            }
        }

        /// <summary>Adds the sync status categories that the session's category list lacks.</summary>
        public static void CreateIfSyncStatusCategoryExists(Outlook.Categories categories)
        {
            foreach (string name in SyncStatusCategories)
            {
                if (!categories.Cast<Outlook.Category>().Any(category => category.Name == name))
                {
                    categories.Add(name);
                }
            }
        }

        /// <summary>
        /// The number of children of the node at nodePath: its folders, and its files too when countFiles
        /// is set. 0 when the service can't tell.
        /// </summary>
        public static long GetChildrenCount(string delegationToken, string userEmail, string nodePath, bool countFiles = false)
        {
            long count = 0;
            try
            {
                AccountHandler resultHandler = JsonConvert.DeserializeObject<AccountHandler>(ClientAccountServices.GetApiStructuredUnStructuredAccount(delegationToken, userEmail, nodePath));
                if (resultHandler.error.success)
                {
                    count = resultHandler.message.folder_count + (countFiles ? resultHandler.message.file_count : 0);
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return count;
        }

        /// <summary>Asks before a large folder is loaded; false when the user declines.</summary>
        public static bool ExpandConfirmation(string nodePath, long childCount)
        {
            if (childCount <= LargeFolderChildCount)
            {
                return true;
            }
            return MessageBox.Show(nodePath + " holds " + childCount + " items, and loading them may take a while.\nDo you want to open it?", "Large folder", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly) == DialogResult.Yes;
        }

        /// <summary>The mail's subject, trimmed; empty when it has none.</summary>
        public static string ValdatedSubject(Outlook.MailItem mail) => (mail.Subject ?? string.Empty).Trim();
    }
}
