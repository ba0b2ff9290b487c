using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MeltaTor.BusinessObject.Model.EmailTemplate;
using MeltaTor.BusinessObject.Model.NotificationSetting;
using MeltaTor.BusinessObject.Model.RequestDTO;
using MeltaTor.BusinessObject.Manager.EncryptionDecryption;
using MeltaTor.BusinessObject.Model.SyncDTO;
using MeltaTor.BusinessObject.ResourceFile;
using MeltaTor.Tests.Support;
using Microsoft.Office.Tools.Ribbon;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace MeltaTor.Tests
{
    /// <summary>The explorer and read-mail ribbons' jobs, run from their buttons in the Outlook stand-in.</summary>
    public class ExplorerJobTests
    {
        private static readonly Outlook.Folder Inbox = Outlook.Application.CurrentSession.Inbox;

        public ExplorerJobTests()
        {
            Ui.Start();
        }

        /// <summary>Syncs the selected mail into a folder with one of the three options.</summary>
        private static void SyncNow(string option, params string[] folder)
        {
            Ui.Click(Ui.Ribbon("AddSyncHome"), "SyncNow");
            Form form = Ui.WaitForForm("AddSyncForm");
            Ui.Pick(Ui.Find<TreeView>(form, "TreeFileExplorer"), folder);
            Ui.Run(() => Ui.Find<RadioButton>(form, option).Checked = true);
            Ui.Press(form, "btnSyncNow", wait: false);
        }

        private static string[] Rules(string file) =>
            (UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOMailSync), file) as DTOMailSync)?.MailItems
                .Select(rule => Cryptography.DecryptText(rule.EmailFrom) + " > " + Cryptography.DecryptText(rule.svSyncingPath)).ToArray();

        [Theory]
        [InlineData("rdbSyncOne", "Sync'd One")]
        [InlineData("rdbSyncAll", "Sync'd All")]
        [InlineData("rdbSyncConversation", "Sync'd Conversation")]
        public void SyncNowUploadsTheMailMarksItAndSavesTheRule(string option, string status)
        {
            Outlook.MailItem mail = Ui.Select(Inbox, "Project Alpha kickoff");
            SyncNow(option, "Contoso", "Projects", "Alpha");
            Assert.Equal(CommonResource.MailSyncDone, Ui.Answer("OK"));

            Assert.Contains("Project Alpha kickoff_3F2A9C41B7D84E0A9E6B1C5D7F203A11.msg", Service.Names("Contoso\\Projects\\Alpha"));
            Assert.Contains(status, mail.Categories);
            Assert.Equal(status, (string)mail.UserProperties["BelnoRen"].Value);
            string[] expected = option == "rdbSyncAll" ? new[] { "bob@contoso.example > Contoso\\Projects\\Alpha" } : null;
            Assert.Equal(expected, Rules("InboxSync"));
            Assert.Equal(expected, Rules("SentboxSync"));
            var conversations = UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOMailSyncConversation), "ConversationSync") as DTOMailSyncConversation;
            Assert.Equal(option == "rdbSyncConversation", conversations?.MailItems.Any(rule => Cryptography.DecryptText(rule.ConversationId) == mail.ConversationID) == true);
        }

        [Fact]
        public void ANameClashAsksAndTheRememberedChoiceIsUsedNextTime()
        {
            Ui.Select(Inbox, "Lunch on Friday?");
            SyncNow("rdbSyncOne", "Contoso", "Projects", "Beta");
            Ui.Answer("OK");
            SyncNow("rdbSyncOne", "Contoso", "Projects", "Beta");
            Form clash = Ui.WaitForForm("ShowNotification");
            Ui.On(clash, () => Ui.Find<CheckBox>(clash, "chkRemember").Checked = true);
            Ui.Press(clash, "btnKeepBoth", wait: false);
            Assert.Equal(CommonResource.MailSyncDone, Ui.Answer("OK"));
            var remembered = (NotificationSettingModel)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(NotificationSettingModel), "NotificationSetting");
            Assert.Equal(2, remembered.notificaionSettingFields.Single(f => f.EmailId == "bob@contoso.example" && f.OutlookFolderName == "Inbox").FileReplaceStatus);

            SyncNow("rdbSyncOne", "Contoso", "Projects", "Beta");
            Assert.Equal(CommonResource.MailSyncDone, Ui.Answer("OK"));
            Assert.Equal(new[] { "Lunch on Friday__A7C3F0E9B2D64A1C9F8E5B3D0A6C4E27 (1).msg", "Lunch on Friday__A7C3F0E9B2D64A1C9F8E5B3D0A6C4E27 (2).msg", "Lunch on Friday__A7C3F0E9B2D64A1C9F8E5B3D0A6C4E27.msg" }, Service.Names("Contoso\\Projects\\Beta"));
        }

        [Fact]
        public void ChoosingAllWhereAConversationRuleCoversTheMailAsksFirst()
        {
            Ui.Select(Inbox, "Budget");
            SyncNow("rdbSyncConversation", "Contoso", "Projects", "Beta");
            Ui.Answer("OK");
            SyncNow("rdbSyncAll", "Contoso", "Projects", "Beta");
            Assert.StartsWith("There is already synced conversation", Ui.Answer("No"));
            Assert.Null(Rules("InboxSync"));
        }

        [Fact]
        public void SavedRulesUploadArrivingAndSentMail()
        {
            Ui.Select(Inbox, "Lunch on Friday?");
            SyncNow("rdbSyncAll", "Contoso", "Projects", "Alpha");
            Ui.Answer("OK");
            Ui.Select(Inbox, "Project Alpha kickoff");
            SyncNow("rdbSyncConversation", "Contoso", "Projects", "Beta");
            Assert.StartsWith("There is already synced all", Ui.Answer("Yes"));
            Ui.Answer("OK");

            Outlook.MailItem status = Ui.Run(Ui.Mailbox.ReceiveNext);
            Assert.Equal("Status update", status.Subject);
            Assert.Contains("Status update_C6A1E8D3F5B24C9A8E7D0B6F3A2C9E41.msg", Service.Names("Contoso\\Projects\\Alpha"));
            Assert.Equal("Sync'd All", status.Categories);

            // A conversation's mails share one file name: the clash is settled as the user chooses.
            Ui.Post(() => Ui.Mailbox.ReceiveNext());
            Ui.Press(Ui.WaitForForm("ShowNotification"), "btnKeepBoth");
            Assert.Contains("Project Alpha kickoff_3F2A9C41B7D84E0A9E6B1C5D7F203A11 (1).msg", Service.Names("Contoso\\Projects\\Beta"));

            Outlook.MailItem invoice = Ui.Run(Ui.Mailbox.ReceiveNext);
            Assert.Null(invoice.Categories);

            Outlook.MailItem thanks = Ui.Mailbox.NewMail();
            thanks.Subject = "Thanks";
            Ui.Mailbox.SetRecipients(thanks, "bob@contoso.example");
            Ui.Run(thanks.Send);
            Assert.Contains("Thanks_" + thanks.ConversationID + ".msg", Service.Names("Contoso\\Projects\\Alpha"));
        }

        [Fact]
        public void UnSyncRemovesTheRulesOfTheSenderOrTheRecipientsAndNeedsASignIn()
        {
            Outlook.Folder sent = Outlook.Application.CurrentSession.SentMail;
            Ui.Select(Inbox, "Lunch on Friday?");
            SyncNow("rdbSyncAll", "Contoso", "Projects", "Alpha");
            Ui.Answer("OK");
            Ui.Select(sent, "Q3 planning");
            SyncNow("rdbSyncAll", "Contoso", "Projects", "Alpha");
            Ui.Answer("OK");
            Assert.Equal(3, Rules("InboxSync").Length);

            Ui.Click(Ui.Ribbon("AddSyncHome"), "btnUn_sync");
            Assert.Equal(CommonResource.UnsyncEmail, Ui.Answer("OK"));
            Assert.Equal(CommonResource.UnsyncEmail, Ui.Answer("OK"));
            Assert.Equal(new[] { "bob@contoso.example > Contoso\\Projects\\Alpha" }, Rules("SentboxSync"));
            Ui.Select(Inbox, "Project Alpha kickoff");
            Ui.Click(Ui.Ribbon("AddSyncHome"), "btnUn_sync");
            Ui.Answer("OK");
            Assert.Empty(Rules("InboxSync"));

            File.Delete(UserSettings.GetConfigFilePath("BelnoRen_Outlook", "Setting"));
            Ui.Click(Ui.Ribbon("AddSyncHome"), "btnUn_sync");
            Ui.WaitForForm("MainForm");
        }
    }
}
