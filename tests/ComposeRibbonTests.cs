/*
 * Exercises the compose-window ribbon end to end. Each test builds a new mail with Compose, which
 * also makes that mail the current inspector. The test then clicks a ribbon button, works the form
 * the button opens, and checks the HTML inserted into the body or what the test service now holds.
 * Forms are found by name, message boxes are answered with Ui.Answer after a press made with wait
 * false, and tree paths are picked as account, vault and folder names. The delegate token used for
 * the direct service checks is read back from the saved user settings each time it is needed.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MeltaTor.BusinessObject.Model.EmailTemplate;
using MeltaTor.BusinessObject.ResourceFile;
using MeltaTor.Core.AccountClientVerify;
using MeltaTor.Tests.Support;
using Microsoft.Office.Tools.Ribbon;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace MeltaTor.Tests
{
    /// <summary>The new-mail ribbon's buttons, run in a compose window of the Outlook stand-in.</summary>
    public class ComposeRibbonTests
    {
        /// <summary>
        /// The body every compose test starts from; Compose puts the caret just before
        /// &lt;/body&gt;, so inserted HTML lands right after the Hello paragraph.
        /// </summary>
        private const string Body = "<html><body><p>Hello</p></body></html>";
        /// <summary>
        /// The link the service gives the Alpha folder; file links add a slash and the file name to
        /// it, as the asserts show.
        /// </summary>
        private static readonly string AlphaLink = Service.Address + "link/Contoso/Projects/Alpha";

        public ComposeRibbonTests()
        {
            // xUnit builds a new instance per test, so Ui.Start runs before each one.
            Ui.Start();
        }

        /// <summary>A new mail to the given recipients in the foremost compose window, the caret after "Hello".</summary>
        private static Outlook.MailItem Compose(string to)
        {
            Outlook.MailItem mail = Ui.Mailbox.NewMail();
            mail.Subject = "Files";
            Ui.Mailbox.SetRecipients(mail, to);
            mail.HTMLBody = Body;
            // Caret is a character index into HTMLBody; for Body it is 24 (6 for <html>, 6 for
            // <body>, 3 for <p>, 5 for Hello, 4 for </p>).
            mail.Caret = Body.IndexOf("</body>");
            // Setting CurrentInspector makes this mail the one the ribbon's buttons act on.
            Outlook.Application.CurrentInspector = mail.GetInspector;
            return mail;
        }

        /// <summary>The new-mail ribbon of a compose window, as it loads with the window.</summary>
        private static RibbonBase ComposeRibbon() => Ui.LoadRibbon("Microsoft.Outlook.Mail.Compose", "UploadFile");

        private static Form Open(string button, string form)
        {
            // A fresh compose ribbon is loaded for each click, as it would be when a compose
            // window opens.
            Ui.Click(ComposeRibbon(), button);
            return Ui.WaitForForm(form);
        }

        /// <summary>
        /// Children show up only after a node expands, so this polls until a child with the text
        /// appears; the text also names what is awaited.
        /// </summary>
        private static TreeNode Child(TreeNode parent, string text) => Ui.WaitFor(() => parent.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == text), text);

        private static string LocalFile(string name, string content)
        {
            // The file goes to the temp folder under a fixed name, so a later run overwrites the
            // earlier copy.
            string path = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllText(path, content);
            return path;
        }

        [Fact]
        public void SendLinkInsertsTheTemplateWithTheTickedFilesAtTheCaret()
        {
            Outlook.MailItem mail = Compose("bob@contoso.example");
            Form form = Open("splitBtnSendLink", "UploadFileForm");
            Ui.Press(form, "btnOk", wait: false);
            // Pressing OK with nothing ticked shows the null-value message and keeps the form
            // open.
            Assert.Equal(CommonResource.NullValueMessage, Ui.Answer("OK"));

            var tree = Ui.Find<TreeView>(form, "TreeFileExplorerUpload");
            TreeNode alpha = Ui.Pick(tree, "Contoso", "Projects", "Alpha");
            Ui.Run(alpha.Expand);
            Ui.Check(tree, Child(alpha, "spec.txt"));
            Ui.Check(tree, Child(alpha, "notes.txt"));
            Ui.Press(form, "btnOk");

            // The template is appended at the caret as a tinted div after the Hello paragraph,
            // holding the multiple-file message for the two ticked files, one link per file and a
            // link to their folder.
            Assert.StartsWith("<html><body><p>Hello</p><div style=\"background-color:#FDFBD9;font:10pt Arial;color:Black;", mail.HTMLBody);
            Assert.Contains(CommonResource.MultipleFileSharingMessage, mail.HTMLBody);
            Assert.Contains("<a href='" + AlphaLink + "/spec.txt'><span style='color:blue'>spec.txt</span></a>", mail.HTMLBody);
            Assert.Contains("<a href='" + AlphaLink + "/notes.txt'><span style='color:blue'>notes.txt</span></a>", mail.HTMLBody);
            Assert.Contains("The file can also be found in the folder <a href='" + AlphaLink + "'><span style='color:blue'>Alpha</span></a>", mail.HTMLBody);
            Assert.EndsWith("</div>\n</body></html>", mail.HTMLBody);
        }

        [Fact]
        public void LinkingAFolderChecksTheRecipientsAccessToTheFolder()
        {
            Outlook.MailItem mail = Compose("erin@contoso.example");
            Form form = Open("splitBtnSendLink", "UploadFileForm");
            Ui.Pick(Ui.Find<TreeView>(form, "TreeFileExplorerUpload"), "Contoso", "Projects", "Beta");
            Ui.Press(form, "btnOk", wait: false);
            // Picking a folder rather than a file shares the folder; Erin has no access to it, so
            // the warning names her, and answering No closes the form with the folder link still
            // inserted.
            Assert.Contains("Sending link to: Contoso\\Projects\\Beta \n" + CommonResource.UserAccesssWarningMsg + " erin@contoso.example", Ui.Answer("No"));
            Ui.WaitClosed(form);
            Assert.Contains(CommonResource.FolderSharingMessage, mail.HTMLBody);
            Assert.Contains("<a href='" + Service.Address + "link/Contoso/Projects/Beta'><span style='color:blue'>Beta</span></a>", mail.HTMLBody);
        }

        [Fact]
        public void SearchHitsCanBeLinkedAndCancelSearchRestoresTheTree()
        {
            Outlook.MailItem mail = Compose("erin@contoso.example");
            Form form = Open("btnSendMessageWithLinks", "UploadFileForm");
            var tree = Ui.Find<TreeView>(form, "TreeFileExplorerUpload");
            Ui.Pick(tree, "Contoso", "Projects");
            Search(form, "report");
            Ui.Press(form, "btnSearch");
            // Pressing Cancel Search restores the tree: two accounts at the top, the first with
            // its one child.
            Ui.WaitFor(() => tree.Nodes.Count == 2 && tree.Nodes[0].Nodes.Count == 1, "the accounts again");

            TreeNode folder2019 = Ui.Pick(tree, "Contoso", "Projects", "Archive", "2019");
            Ui.Run(folder2019.Expand);
            Ui.Check(tree, Child(folder2019, "report-2019.txt"));
            TreeNode projects = Ui.Pick(tree, "Contoso", "Projects");
            // The second search runs with Projects selected, so the hits appear as children of
            // that node.
            Search(form, "report");
            // Ticked in the tree and again as a hit, the file is unticked once and ticked again: it is linked once.
            TreeNode hit = Child(projects, "report-2019.txt");
            Ui.Check(tree, hit);
            Ui.Check(tree, hit, ticked: false);
            Ui.Check(tree, hit);
            Ui.Press(form, "btnOk", wait: false);
            // Erin's rights on the Alpha folder don't reach the archive.
            Assert.Contains("erin@contoso.example", Ui.Answer("No"));
            Ui.WaitClosed(form);
            Assert.Contains("<a href='" + Service.Address + "link/Contoso/Projects/Archive/2019/report-2019.txt'><span style='color:blue'>report-2019.txt</span></a>", mail.HTMLBody);
            // The file counts once, so the body carries the single-file message.
            Assert.Contains(CommonResource.SingleFileSharingMessage, mail.HTMLBody);
        }

        /// <summary>Presses Search, types the text and searches.</summary>
        private static void Search(Form form, string text)
        {
            Ui.Press(form, "btnSearch", wait: false);
            Form search = Ui.WaitForForm("SearchForm");
            Ui.Run(() => Ui.Find<TextBox>(search, "txtSearch").Text = text);
            Ui.Press(search, "btnSearch");
            // A search has finished when the main form's Search button reads Cancel Search.
            Ui.WaitFor(() => Ui.Find<Button>(form, "btnSearch").Text == "Cancel Search", "the search results");
        }

        [Fact]
        public void InsertLinkInsertsTheChosenFileAsALink()
        {
            Outlook.MailItem mail = Compose("bob@contoso.example");
            Form form = Open("btnInsertLink", "LinksUploadForm");
            Ui.Pick(Ui.Find<TreeView>(form, "TreeFileExplorerLinkUpload"), "Contoso", "Projects", "Alpha", "spec.txt");
            Ui.Press(form, "btnOk");
            // Insert Link puts a whole html document holding only the link at the caret, right
            // after the Hello paragraph.
            Assert.Contains("<p>Hello</p><html><body><a href='" + AlphaLink + "/spec.txt'><span style='color:blue'>spec.txt</span></a></body></html>", mail.HTMLBody);
        }

        [Fact]
        public void UploadFilesUploadsTheChosenFileAndInsertsItsLink()
        {
            Outlook.MailItem mail = Compose("bob@contoso.example");
            string file = LocalFile("minutes.txt", "Minutes");
            // On a machine where nothing was saved for upload yet, the folder for it doesn't exist.
            string saved = Path.Combine(BusinessObject.AppConstant.emailFileSavingLocation, "AttachmentFiles");
            if (Directory.Exists(saved))
            {
                // Deleting it recursively means the upload has to create the folder itself.
                Directory.Delete(saved, true);
            }
            Ui.Click(ComposeRibbon(), "btnUploadFiles");
            // The button first opens a file dialog; the upload form appears only after a file is
            // chosen.
            Ui.ChooseFile(file);
            Form form = Ui.WaitForForm("FilesUploadForm");
            Ui.Pick(Ui.Find<TreeView>(form, "TreeFileExplorerUploadFiles"), "Contoso", "Projects", "Alpha");
            Ui.Press(form, "btnUploadInserLink");
            Ui.WaitClosed(form);
            // The file must now be listed in the Alpha folder on the service, not only linked in
            // the mail.
            Assert.Contains("minutes.txt", Service.Names("Contoso\\Projects\\Alpha"));
            Assert.Contains("<a href='" + AlphaLink + "/minutes.txt'><span style='color:blue'>minutes.txt</span></a>", mail.HTMLBody);
            Assert.Contains(CommonResource.SingleFileSharingMessage, mail.HTMLBody);
        }

        [Fact]
        public void WithNoRecipientsTheTipShowsInsteadAndItsDontShowAgainIsKept()
        {
            // An empty recipient line makes upload buttons show the tip instead of their form.
            Compose(string.Empty);
            Form tip = Open("btnUploadFiles", "BelnoRenTip");
            Ui.Run(() => Ui.Find<CheckBox>(tip, "chkDontShowAgain").Checked = true);
            Ui.Press(tip, "btnOk");
            // Ticking Don't show again is saved as IsBelnoRenChecked in the ContentSetting entry.
            Assert.True(((ContentSettingModel)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(ContentSettingModel), "ContentSetting")).IsBelnoRenChecked);

            Form form = Open("btnInsertLink", "LinksUploadForm");
            // With that flag saved, the next button opens its form directly, with no tip.
            Assert.DoesNotContain(Ui.Forms(), f => f.Name == "BelnoRenTip");
            Ui.Press(form, "btnCancel");
        }

        [Fact]
        public void UploadAttachmentsUploadsTheNewMailsAttachmentsAndInsertsTheirLinks()
        {
            Outlook.MailItem mail = Compose("bob@contoso.example");
            // With no attachments the button shows only the NullAttachmentMsg box, whose text
            // OpenWithoutAttachments returns after pressing OK.
            Assert.Equal(CommonResource.NullAttachmentMsg, OpenWithoutAttachments());
            mail.Attachments.Add(LocalFile("plan.txt", "Plan"));
            Form form = Open("btnUploadAttachments", "FilesUploadForm");
            Ui.Pick(Ui.Find<TreeView>(form, "TreeFileExplorerUploadFiles"), "Contoso", "Projects", "Alpha");
            Ui.Press(form, "btnUploadInserLink");
            Ui.WaitClosed(form);
            Assert.Contains("<a href='" + AlphaLink + "/plan.txt'><span style='color:blue'>plan.txt</span></a>", mail.HTMLBody);
        }

        private static string OpenWithoutAttachments()
        {
            Ui.Click(ComposeRibbon(), "btnUploadAttachments");
            return Ui.Answer("OK");
        }

        [Fact]
        public void RequestFilesInsertsTheRequestAndChecksTheRecipientsCanUpload()
        {
            Outlook.MailItem mail = Compose("bob@contoso.example");
            Form form = Open("btnRequestFiles", "RequestFilesForm");
            Ui.Pick(Ui.Find<TreeView>(form, "TreeFileExplorerRequestFiles"), "Contoso", "Projects", "Alpha");
            // A file request checks upload rights, which Bob lacks even though he can read the
            // folder.
            Ui.Press(form, "btnRequest", wait: false);
            // Bob may read Alpha, not upload to it.
            Assert.Contains("bob@contoso.example", Ui.Answer("Yes"));
            Form grant = Ui.WaitForForm("AccessPermissionForm");
            // For a request the grant form comes up with upload already selected.
            Assert.True(Ui.Run(() => Ui.Find<RadioButton>(grant, "rdbUpload").Checked));
            Ui.Press(grant, "btnGrantAccess", wait: false);
            Ui.Answer("OK");
            Ui.WaitClosed(form);
            // After the grant, Bob's entry for Alpha has permissions 2, whereas the grant made for
            // a link in the next test yields 1.
            Assert.Contains(AccountClient.GetEmailAccessStatus(Token, Service.Alice, "Contoso\\Projects\\Alpha"), ace => ace.email == "bob@contoso.example" && ace.permissions == 2);
            // A request link is a plain anchor to the folder, without the blue span that file
            // links carry.
            Assert.Contains("<a href='" + AlphaLink + "'>Alpha</a>", mail.HTMLBody);
        }

        [Fact]
        public void ARecipientWithoutAccessIsGrantedItAndIsNotAskedForAgain()
        {
            Outlook.MailItem mail = Compose("carol@partner.example");
            Form form = InsertLink("Contoso", "Projects", "Alpha", "spec.txt");
            Assert.Contains("carol@partner.example", Ui.Answer("Yes"));
            Form grant = Ui.WaitForForm("AccessPermissionForm");
            Ui.Press(grant, "btnGrantAccess", wait: false);
            Ui.Answer("OK");
            Ui.WaitClosed(form);
            // Granting an outside address also places it in the account's and the vault's user
            // groups, besides the folder entry.
            Assert.Equal("Success", AccountClient.CheckAccountUserGroup(Token, Service.Alice, "carol@partner.example", "Contoso"));
            Assert.Equal("Success", AccountClient.CheckVaultUserGroup(Token, Service.Alice, "carol@partner.example", "Contoso", "Projects"));
            Assert.Contains(AccountClient.GetEmailAccessStatus(Token, Service.Alice, "Contoso\\Projects\\Alpha"), ace => ace.email == "carol@partner.example" && ace.permissions == 1);

            // Carol now has access, so this link raises no question.
            InsertLink("Contoso", "Projects", "Alpha", "notes.txt");
            // An account with the accounting package feature isn't checked at all.
            InsertLink("Fabrikam", "Legal", "Contracts", "nda.txt");
            // InsertLink presses OK without waiting, so the test polls the body until the last
            // link appears.
            Ui.WaitFor(() => mail.HTMLBody.Contains("nda.txt"), "the third link");
            // Each link comes after the one before it, where the caret was left.
            Assert.Contains("spec.txt</span></a><html><body><a href='" + AlphaLink + "/notes.txt'", mail.HTMLBody);
            // Neither the second nor the third link left a message box open.
            Assert.DoesNotContain(Ui.Forms(), f => f.GetType().Name == "MessageBoxForm");
        }

        private static Form InsertLink(params string[] path)
        {
            Form form = Open("btnInsertLink", "LinksUploadForm");
            Ui.Pick(Ui.Find<TreeView>(form, "TreeFileExplorerLinkUpload"), path);
            // Returns without waiting, so the caller can answer any access question the press
            // raises.
            Ui.Press(form, "btnOk", wait: false);
            return form;
        }

        /// <summary>
        /// Reads the delegate token fresh from the saved Setting entry on every use.
        /// </summary>
        private static string Token => ((BusinessObject.Model.RequestDTO.DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(BusinessObject.Model.RequestDTO.DTOUserDeatail), "Setting")).delegateToken;
    }
}
