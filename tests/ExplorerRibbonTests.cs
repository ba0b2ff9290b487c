/*
 * Drives the add-in's explorer ribbon and read-mail ribbon inside an Outlook session. Each test
 * clicks a button, fills the form it opens and answers the message boxes that follow. It then
 * checks the result in three places: the vault folders, read through Service.Names and
 * Service.Node with the signed-in user's saved token; the mail item's categories and user
 * properties; and the user settings saved under BelnoRen_Outlook, whose sync rules are stored
 * encrypted and read back through Rules. SyncNow and OpenUploadEmail open the forms that most
 * tests start from.
 */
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
    /// <summary>The explorer and read-mail ribbons' buttons, run in the Outlook stand-in.</summary>
    public class ExplorerRibbonTests
    {
        /// <summary>
        /// Read once and shared by every test; the tests pick mails from it by subject.
        /// </summary>
        private static readonly Outlook.Folder Inbox = Outlook.Application.CurrentSession.Inbox;

        public ExplorerRibbonTests()
        {
            // xUnit builds a new instance for each test, so this runs before every test.
            Ui.Start();
        }

        /// <summary>Syncs the selected mail into a folder with one of the three options.</summary>
        private static void SyncNow(string option, params string[] folder)
        {
            // Opens the sync form from the explorer ribbon, chooses the vault folder by its path
            // parts and then the option's radio button, and presses Sync Now with wait: false.
            // Each caller then answers the message the sync shows.
            Ui.Click(Ui.Ribbon("AddSyncHome"), "SyncNow");
            Form form = Ui.WaitForForm("AddSyncForm");
            Ui.Pick(Ui.Find<TreeView>(form, "TreeFileExplorer"), folder);
            Ui.Run(() => Ui.Find<RadioButton>(form, option).Checked = true);
            Ui.Press(form, "btnSyncNow", wait: false);
        }

        /// <summary>
        /// Lists a saved sync rule file as "sender &gt; vault path" lines after decrypting both
        /// fields. It gives null when that settings file yields no DTOMailSync, which is how a test
        /// sees that no rule was saved.
        /// </summary>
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
            // Outlook may run in a folder the user can't write to, such as its install folder.
            string workingFolder = Directory.GetCurrentDirectory();
            // Moving the working folder makes any write relative to it fail. The finally block
            // restores the folder even when the sync or the assert fails, so later tests start
            // from the original folder.
            Directory.SetCurrentDirectory("/proc");
            try
            {
                SyncNow(option, "Contoso", "Projects", "Alpha");
                Assert.Equal(CommonResource.MailSyncDone, Ui.Answer("OK"));
            }
            finally
            {
                Directory.SetCurrentDirectory(workingFolder);
            }

            // The mail is stored as a .msg file named after its subject, followed by an underscore
            // and a suffix.
            Assert.Contains("Project Alpha kickoff_3F2A9C41B7D84E0A9E6B1C5D7F203A11.msg", Service.Names("Contoso\\Projects\\Alpha"));
            // The option's status text is added as a mail category and also kept in the BelnoRen
            // user property.
            Assert.Contains(status, mail.Categories);
            Assert.Equal(status, (string)mail.UserProperties["BelnoRen"].Value);
            // Only the All option saves a sender rule, and it lands in both the inbox and the
            // sent-mail rule files. For the other two options neither file has a rule, so Rules
            // gives null.
            string[] expected = option == "rdbSyncAll" ? new[] { "bob@contoso.example > Contoso\\Projects\\Alpha" } : null;
            Assert.Equal(expected, Rules("InboxSync"));
            Assert.Equal(expected, Rules("SentboxSync"));
            var conversations = UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOMailSyncConversation), "ConversationSync") as DTOMailSyncConversation;
            // Only the Conversation option saves a rule holding this mail's conversation id,
            // stored encrypted. Comparing with true turns a missing settings file into false.
            Assert.Equal(option == "rdbSyncConversation", conversations?.MailItems.Any(rule => Cryptography.DecryptText(rule.ConversationId) == mail.ConversationID) == true);
        }

        [Fact]
        public void ANameClashAsksAndTheRememberedChoiceIsUsedNextTime()
        {
            Ui.Select(Inbox, "Lunch on Friday?");
            // The first sync into this folder uploads without asking. The second hits the same
            // file name and opens the clash form.
            SyncNow("rdbSyncOne", "Contoso", "Projects", "Beta");
            Ui.Answer("OK");
            SyncNow("rdbSyncOne", "Contoso", "Projects", "Beta");
            Form clash = Ui.WaitForForm("ShowNotification");
            // Ticking Remember before Keep Both saves the choice for this sender and Outlook
            // folder.
            Ui.On(clash, () => Ui.Find<CheckBox>(clash, "chkRemember").Checked = true);
            Ui.Press(clash, "btnKeepBoth", wait: false);
            Assert.Equal(CommonResource.MailSyncDone, Ui.Answer("OK"));
            var remembered = (NotificationSettingModel)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(NotificationSettingModel), "NotificationSetting");
            // The saved status is 2, the same keep-both code that CoreTests passes to the
            // uploader.
            Assert.Equal(2, remembered.notificaionSettingFields.Single(f => f.EmailId == "bob@contoso.example" && f.OutlookFolderName == "Inbox").FileReplaceStatus);

            // The third sync finds the remembered choice and asks nothing, so the folder ends up
            // with the plain name, (1) and (2).
            SyncNow("rdbSyncOne", "Contoso", "Projects", "Beta");
            Assert.Equal(CommonResource.MailSyncDone, Ui.Answer("OK"));
            Assert.Equal(new[] { "Lunch on Friday__A7C3F0E9B2D64A1C9F8E5B3D0A6C4E27 (1).msg", "Lunch on Friday__A7C3F0E9B2D64A1C9F8E5B3D0A6C4E27 (2).msg", "Lunch on Friday__A7C3F0E9B2D64A1C9F8E5B3D0A6C4E27.msg" }, Service.Names("Contoso\\Projects\\Beta"));

            // An upload that fails with the remembered choice too is not sent again: the form stays open for another folder.
            Ui.Click(Ui.Ribbon("AddSyncHome"), "SyncNow");
            Form form = Ui.WaitForForm("AddSyncForm");
            Ui.Pick(Ui.Find<TreeView>(form, "TreeFileExplorer"), "Contoso", "Projects", "Beta");
            // The target folder is deleted after it was picked, so this sync's upload fails even
            // with keep both.
            Assert.Equal("Success", Common.AppManager.DeleteFolder("Contoso\\Projects\\Beta"));
            Ui.Press(form, "btnSyncNow");
            // The button coming back on marks the end of the failed attempt, and the same form
            // then syncs into another folder.
            Ui.WaitFor(() => Ui.Find<Button>(form, "btnSyncNow").Enabled, "the failed sync");
            Ui.Pick(Ui.Find<TreeView>(form, "TreeFileExplorer"), "Contoso", "Projects", "Alpha");
            Ui.Press(form, "btnSyncNow", wait: false);
            Assert.Equal(CommonResource.MailSyncDone, Ui.Answer("OK"));
        }

        [Fact]
        public void ChoosingAllWhereAConversationRuleCoversTheMailAsksFirst()
        {
            Ui.Select(Inbox, "Budget");
            // A conversation rule for this mail is saved first.
            SyncNow("rdbSyncConversation", "Contoso", "Projects", "Beta");
            Ui.Answer("OK");
            SyncNow("rdbSyncAll", "Contoso", "Projects", "Beta");
            // Asking for All now warns that the conversation is already synced, and answering No
            // saves no sender rule.
            Assert.StartsWith("There is already synced conversation", Ui.Answer("No"));
            Assert.Null(Rules("InboxSync"));
        }

        [Fact]
        public void SavedRulesUploadArrivingAndSentMail()
        {
            Ui.Select(Inbox, "Lunch on Friday?");
            // A sender rule into Alpha is saved first. Then the conversation of another mail from
            // the same sender is synced into Beta, after the warning that All is already set is
            // answered Yes.
            SyncNow("rdbSyncAll", "Contoso", "Projects", "Alpha");
            Ui.Answer("OK");
            Ui.Select(Inbox, "Project Alpha kickoff");
            SyncNow("rdbSyncConversation", "Contoso", "Projects", "Beta");
            Assert.StartsWith("There is already synced all", Ui.Answer("Yes"));
            Ui.Answer("OK");

            // The next arriving mail comes from the sender with the All rule, so it is uploaded to
            // Alpha and marked Sync'd All.
            Outlook.MailItem statusUpdate = Ui.Run(Ui.Mailbox.ReceiveNext);
            Assert.Equal("Status update", statusUpdate.Subject);
            Assert.Contains("Status update_C6A1E8D3F5B24C9A8E7D0B6F3A2C9E41.msg", Service.Names("Contoso\\Projects\\Alpha"));
            Assert.Equal("Sync'd All", statusUpdate.Categories);

            // A conversation's mails share one file name: the clash is settled as the user chooses.
            Ui.Post(() => Ui.Mailbox.ReceiveNext());
            // The conversation mail arrives while the clash form waits, and Keep Both stores it
            // with the (1) suffix in Beta.
            Ui.Press(Ui.WaitForForm("ShowNotification"), "btnKeepBoth");
            Assert.Contains("Project Alpha kickoff_3F2A9C41B7D84E0A9E6B1C5D7F203A11 (1).msg", Service.Names("Contoso\\Projects\\Beta"));

            Outlook.MailItem invoice = Ui.Run(Ui.Mailbox.ReceiveNext);
            // A mail that no rule matches gets no category.
            Assert.Null(invoice.Categories);

            Outlook.MailItem thanks = Ui.Mailbox.NewMail();
            thanks.Subject = "Thanks";
            Ui.Mailbox.SetRecipients(thanks, "bob@contoso.example");
            Ui.Run(thanks.Send);
            // A sent mail to a sender with a rule is uploaded too, named from its subject, an
            // underscore and its conversation id.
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
            // Syncing a received mail and a sent mail with All leaves three inbox rules.
            Assert.Equal(3, Rules("InboxSync").Length);

            // Un-sync on the still-selected sent mail shows the unsync message twice. Afterwards,
            // the rule of the first mail's sender is still in the sent-mail file.
            Ui.Click(Ui.Ribbon("AddSyncHome"), "btnUn_sync");
            Assert.Equal(CommonResource.UnsyncEmail, Ui.Answer("OK"));
            Assert.Equal(CommonResource.UnsyncEmail, Ui.Answer("OK"));
            Assert.Equal(new[] { "bob@contoso.example > Contoso\\Projects\\Alpha" }, Rules("SentboxSync"));
            // A rule is removed from the settings folder whatever folder the log was opened in last.
            UserSettings.GetLogFilePath("BelnoRen_Outlook");
            // Removing that sender's rule straight from the sent-mail file empties the file.
            UserSettings.RemoveFromXml("bob@contoso.example", "SentboxSync");
            Assert.Empty(Rules("SentboxSync"));
            Ui.Select(Inbox, "Project Alpha kickoff");
            // Un-sync on an inbox mail from that sender then empties the inbox rules.
            Ui.Click(Ui.Ribbon("AddSyncHome"), "btnUn_sync");
            Ui.Answer("OK");
            Assert.Empty(Rules("InboxSync"));

            // The Setting file holds the signed-in user's token and email, as Service.Names reads
            // them. With that file deleted, Un-sync opens the sign-in form instead of running.
            File.Delete(UserSettings.GetConfigFilePath("BelnoRen_Outlook", "Setting"));
            Ui.Click(Ui.Ribbon("AddSyncHome"), "btnUn_sync");
            Ui.WaitForForm("MainForm");
        }

        [Fact]
        public void UploadEmailUploadsTheSelectedMailAsAMsgFile()
        {
            Form form = OpenUploadEmail("Your newsletter subscription");
            // The form lists the mail as an Email Message entry with a .msg extension.
            Assert.Equal("Email Message: Your newsletter subscription.msg", Ui.Run(() => Ui.Find<RichTextBox>(form, "textFileUploaded").Text));
            Ui.Pick(Ui.Find<TreeView>(form, "TreeFileExplorerUploadFiles"), "Contoso", "Projects", "Alpha");
            Ui.Press(form, "btnUploadInserLink", wait: false);
            // This success text has two spaces after the count, unlike the edit-mode path below.
            Assert.Equal("1  file(s) were uploaded successfully.", Ui.Answer("OK"));
            Ui.WaitClosed(form);
            // The stored name gets an underscore and a suffix that the name shown in the form
            // lacks.
            Assert.Contains("Your newsletter subscription_D4B7E2A0C9F14B6E85A3D0C7B2E9F614.msg", Service.Names("Contoso\\Projects\\Alpha"));
        }

        [Fact]
        public void EditModeUploadsUnderTheEditedNameWithItsDescription()
        {
            Form form = OpenUploadEmail("Your newsletter subscription");
            Ui.Pick(Ui.Find<TreeView>(form, "TreeFileExplorerUploadFiles"), "Contoso", "Projects", "Alpha");
            // Edit mode makes the upload stop at a confirmation grid where the file name and
            // description can be changed.
            Ui.Run(() => Ui.Find<CheckBox>(form, "chkEdit").Checked = true);
            Ui.Press(form, "btnUploadInserLink", wait: false);
            Form edit = Ui.WaitForForm("ConfirmationFileUploader");
            // InvokeRequired read on the upload form's thread is false, so the dialog's handle
            // belongs to that thread.
            Assert.False(Ui.Run(() => edit.InvokeRequired), "The dialog belongs to the upload form's thread.");
            Ui.On(edit, () =>
            {
                DataGridViewRow row = Ui.Find<DataGridView>(edit, "dataGridFiles").Rows[0];
                row.Cells["colFileName"].Value = "newsletter.msg";
                row.Cells["colDescription"].Value = "From Frank";
            });
            Ui.Press(edit, "btnUpload");
            Assert.Equal("1 file(s) were uploaded successfully.", Ui.Answer("OK"));
            // The edited name becomes the vault path, and the description is stored as the node's
            // description property.
            Assert.Equal("From Frank", Service.Node("Contoso\\Projects\\Alpha\\newsletter.msg")["description"]);
        }

        [Fact]
        public void CancelDuringAnUploadOffersToDeleteWhatWasUploadedAndDoes()
        {
            Outlook.MailItem mail = Ui.Mailbox.NewMail();
            string folder = Path.Combine(Path.GetTempPath(), "meltator-cancel");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "first.txt"), "first");
            // 200 MiB of zeros keeps the middle upload running long enough to cancel it.
            File.WriteAllBytes(Path.Combine(folder, "large.bin"), new byte[200 * 1024 * 1024]);
            File.WriteAllText(Path.Combine(folder, "last.txt"), "last");
            foreach (string file in new[] { "first.txt", "large.bin", "last.txt" })
            {
                mail.Attachments.Add(Path.Combine(folder, file));
            }
            Outlook.Application.CurrentExplorer.Selection.Select(mail);
            Ui.Click(Ui.Ribbon("AddSyncHome"), "btnUploadAttachments");
            Form form = Ui.WaitForForm("FilesUploadForm");
            Ui.Pick(Ui.Find<TreeView>(form, "TreeFileExplorerUploadFiles"), "Contoso", "Projects", "Beta");
            Ui.Press(form, "btnUploadInserLink");
            // With three files, one finished upload puts the bar at 33; the wait allows 60 for it.
            Ui.WaitFor(() => Ui.Find<ProgressBar>(form, "progressBar1").Value == 33, "the large file's upload", 60);
            Ui.Press(form, "btnProgressCancel", wait: false);
            // The first answer confirms the cancel. The second message lists the files already
            // uploaded, here only first.txt, and the answer agrees to delete them.
            Assert.Equal(CommonResource.CancelConfirmation, Ui.Answer("Yes"));
            Assert.Equal(CommonResource.TheFollowing + 1 + CommonResource.FileswereUploadedBeforeYouCancelledUploadedProcess + "first.txt \n" + CommonResource.DeleteFilesConfirmationMsg, Ui.Answer("Yes"));
            Assert.Equal("All 1 files were deleted.", Ui.Answer("OK"));
            Ui.WaitClosed(form);
            // The large file whose upload was running still lands and is not deleted, and last.txt
            // is never sent.
            Assert.Equal(new[] { "large.bin" }, Service.Names("Contoso\\Projects\\Beta"));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void NewRenameAndDeleteFolderChangeTheVaultAndRefuseBadNames()
        {
            Form form = OpenUploadEmail("Your newsletter subscription");
            var tree = Ui.Find<TreeView>(form, "TreeFileExplorerUploadFiles");
            Ui.Pick(tree, "Contoso", "Projects");
            Ui.Press(form, "btnNewFolder");
            // Editing the new node's label is what creates the folder in the vault under that
            // name.
            Ui.EditLabel(tree, Ui.Run(() => tree.SelectedNode.LastNode), "Gamma");
            Assert.Contains("Gamma", Service.Names("Contoso\\Projects"));
            // A new folder beside files keeps its image and expand marker when its parent is loaded again.
            TreeNode alpha = Ui.Pick(tree, "Contoso", "Projects", "Alpha");
            Ui.Press(form, "btnNewFolder");
            Ui.EditLabel(tree, Ui.Run(() => alpha.LastNode), "Survey 2025");
            alpha = Ui.Pick(tree, "Contoso", "Projects", "Alpha");
            Ui.Run(alpha.Expand);
            // After its parent is loaded again, the new node has image index 3 and one child node.
            Assert.Equal((3, 1), Ui.Run(() => (alpha.LastNode.ImageIndex, alpha.LastNode.Nodes.Count)));

            // An empty name, a name with a slash and a name already used in Projects are each
            // refused with their own message.
            foreach (var (name, message) in new[] { ("", CommonResource.FolderNameReqMsg), ("a/b", CommonResource.FileFolderValidationMsg), ("Alpha", CommonResource.DuplicateFolderMsg) })
            {
                Ui.Pick(tree, "Contoso", "Projects");
                Ui.Press(form, "btnNewFolder");
                Ui.EditLabel(tree, Ui.Run(() => tree.SelectedNode.LastNode), name, wait: false);
                Assert.Equal(message, Ui.Answer("OK"));
            }

            TreeNode gamma = Ui.Pick(tree, "Contoso", "Projects", "Gamma");
            Ui.Run(() => tree.ContextMenuStrip.Items["Rename"].PerformClick());
            // Rename is started from the tree's context menu and finished by editing the label.
            Ui.EditLabel(tree, gamma, "Delta");
            Ui.Pick(tree, "Contoso", "Projects", "Delta");
            Ui.Post(() => tree.ContextMenuStrip.Items["Delete"].PerformClick());
            // The delete confirmation names the folder by its full vault path.
            Assert.Equal(string.Format(CommonResource.DeleteConfirmMessage, "Contoso\\Projects\\Delta"), Ui.Answer("Yes"));
            Ui.WaitFor(() => !Service.Names("Contoso\\Projects").Contains("Delta"), "the delete");
            // Gamma is gone too, so the rename moved the folder rather than copying it.
            Assert.DoesNotContain("Gamma", Service.Names("Contoso\\Projects"));
        }

        [Fact]
        public void UploadAttachmentsUploadsTheAttachmentsAndRefusesAMailWithout()
        {
            // A mail window's buttons work on its own mail, whatever the main window has selected.
            RibbonBase readMail = ReadWindow("RE: Budget");
            Ui.Select(Inbox, "Budget");
            // The read window's mail has no attachments, so the attachment upload is refused even
            // though the explorer selection is a different mail.
            Ui.Click(readMail, "btnUploadAttachments");
            Assert.Equal(CommonResource.NullAttachmentMsg, Ui.Answer("OK"));
            Ui.Click(readMail, "btnUploadEmail");
            Form email = Ui.WaitForForm("FilesUploadForm");
            Assert.Equal("Email Message: RE: Budget.msg", Ui.Run(() => Ui.Find<RichTextBox>(email, "textFileUploaded").Text));
            Ui.Press(email, "btnCancel");
            Ui.Click(readMail, "SyncNow");
            Form sync = Ui.WaitForForm("AddSyncForm");
            // The sync form shows the read window's subject as well.
            Assert.Equal("RE: Budget", Ui.Run(() => Ui.Find<Label>(sync, "lblSubject").Text));
            Ui.Run(sync.Close);

            readMail = ReadWindow("Budget");
            Ui.Select(Inbox, "RE: Budget");
            // With the two mails swapped, the read window's mail is the one whose attachments are
            // uploaded.
            Ui.Click(readMail, "btnUploadAttachments");
            Form form = Ui.WaitForForm("FilesUploadForm");
            Ui.Pick(Ui.Find<TreeView>(form, "TreeFileExplorerUploadFiles"), "Contoso", "Projects", "Beta");
            Ui.Press(form, "btnUploadInserLink", wait: false);
            // The mail's recipients include Dave, who has no access to Beta.
            Assert.Contains("dave@contoso.example", Ui.Answer("No"));
            // After No, the upload still goes ahead with both attachments.
            Assert.Equal("2  file(s) were uploaded successfully.", Ui.Answer("OK"));
            Assert.Equal(new[] { "budget-q3.txt", "notes.txt" }, Service.Names("Contoso\\Projects\\Beta"));
        }

        [Fact]
        public void SetupsExplorerButtonChoiceShowsOnTheRibbonsNextLoad()
        {
            // The read-mail window follows its own setting, attachment upload by default.
            RibbonBase readMail = Ui.LoadRibbon("Microsoft.Outlook.Mail.Read", "AddSyncReadMail");
            // A freshly loaded read ribbon shows the attachment upload button and hides the email
            // upload button.
            Assert.True(Ui.Control(readMail, "splitUploadAttachment").Visible);
            Assert.False(Ui.Control(readMail, "splitUploadEmails").Visible);

            Ui.Click(Ui.Ribbon("AddSyncHome"), "btnSetup");
            Form setup = Ui.WaitForForm("SetupForm");
            Ui.Run(() => Ui.Find<RadioButton>(setup, "rbUploadAttachments").Checked = true);
            Ui.Press(setup, "btnSave", wait: false);
            Ui.Answer("OK");
            // Saving stores the choice in the ContentSetting file as Upload Attachments.
            Assert.Equal("Upload Attachments", ((ContentSettingModel)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(ContentSettingModel), "ContentSetting")).MailExplorerSetting);

            // The setting is checked on a newly loaded explorer ribbon, which now shows the
            // attachment button.
            RibbonBase explorer = Ui.LoadRibbon("Microsoft.Outlook.Explorer", "AddSyncHome");
            Assert.True(Ui.Control(explorer, "splitUploadAttachment").Visible);
            Assert.False(Ui.Control(explorer, "splitUploadEmails").Visible);
        }

        [Fact]
        public void FeedbackAndSupportLogsAFailureToOpenAMailProgram()
        {
            // No mail program can be started on this machine: the failure is logged, not thrown.
            int logged = Ui.Log.ToString().Split(new[] { "Win32Exception" }, StringSplitOptions.None).Length;
            Ui.Click(Ui.Ribbon("AddSyncHome"), "btnHelp_Support");
            Ui.WaitFor(() => Ui.Log.ToString().Split(new[] { "Win32Exception" }, StringSplitOptions.None).Length > logged, "the logged failure");
        }

        /// <summary>Opens the mail in a read window, which becomes the active one, and gives its ribbon.</summary>
        private static RibbonBase ReadWindow(string subject)
        {
            // First throws if no inbox mail has this subject. The mail's inspector becomes the
            // current one before its ribbon loads.
            Outlook.Application.CurrentInspector = Inbox.Items.Cast<Outlook.MailItem>().First(item => item.Subject == subject).GetInspector;
            return Ui.LoadRibbon("Microsoft.Outlook.Mail.Read", "AddSyncReadMail");
        }

        private static Form OpenUploadEmail(string subject)
        {
            Ui.Select(Inbox, subject);
            // Opens the upload form for the selected mail through the explorer ribbon's Upload
            // Email button.
            Ui.Click(Ui.Ribbon("AddSyncHome"), "btnUploadEmail");
            return Ui.WaitForForm("FilesUploadForm");
        }
    }
}
