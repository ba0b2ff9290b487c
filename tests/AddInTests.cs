/*
 * Drives the add-in's ribbon and PIN sign-in through the UI helpers, then checks what ends up in
 * the saved user settings. The constructor calls Ui.Start with signIn set to false before each
 * test. The first test walks the sign-in form from a rejected PIN to an accepted one. The second
 * compares the ribbon texts and custom UI XML for each window type. The third calls AppManager
 * directly to check how the token and PIN are encrypted, how expiry is handled and what a failed
 * save does.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MeltaTor.BusinessObject.Manager.EncryptionDecryption;
using MeltaTor.BusinessObject.Model.EmailTemplate;
using MeltaTor.BusinessObject.Model.RequestDTO;
using MeltaTor.BusinessObject.ViewModel.Auth.MainResponse;
using MeltaTor.BusinessObject.ViewModel.Auth.Response;
using MeltaTor.Common;
using MeltaTor.Tests.Support;
using OutlookStandIn;
using Xunit;

namespace MeltaTor.Tests
{
    /// <summary>The add-in inside the Outlook stand-in: its ribbon XML, and signing in.</summary>
    public class AddInTests
    {
        public AddInTests()
        {
            // xUnit builds a new instance for each test, so this start runs before every test;
            // with signIn false, the first Setup click below opens the sign-in form rather than
            // SetupForm.
            Ui.Start(signIn: false);
        }

        [Fact]
        public void TheFirstClickLeadsThroughThePinSignInToTheButtonsForm()
        {
            Ui.Click(Ui.Ribbon("AddSyncHome"), "btnSetup");
            Form signIn = Ui.WaitForForm("UserSetupForm");
            Assert.DoesNotContain(Ui.Forms(), form => form.Name == "SetupForm");

            Ui.Run(() => Ui.Find<TextBox>(signIn, "txtEmail").Text = Service.Alice);
            // OnLinkClicked is protected, so reflection raises the click the way a user's click
            // would; the event args carry a null link.
            Ui.Run(() => typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(Ui.Find<LinkLabel>(signIn, "lnkGetPin"), new object[] { new LinkLabelLinkClickedEventArgs(null) }));
            // Only the prefix is compared, so anything the page address adds after the client id
            // may vary.
            Assert.StartsWith(Service.Address + "auth/pin?client_id=meltator-outlook", Ui.Run(() => Ui.Find<TextBox>(signIn, "txtPinPage").Text));

            Ui.Run(() => Ui.Find<TextBox>(signIn, "txtPin").Text = "000");
            // With wait false the call returns at once, so the message box the button raises can
            // be answered, and its text read, by Ui.Answer.
            Ui.Press(signIn, "btnSignIn", wait: false);
            Assert.Equal("The PIN is not valid.", Ui.Answer("OK"));
            // A rejected PIN must leave no Setting entry at all.
            Assert.Null(UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting"));

            // The accepted PIN is the one the test service issued for Alice's address.
            Ui.Run(() => Ui.Find<TextBox>(signIn, "txtPin").Text = Service.GetPin(Service.Alice));
            Ui.Press(signIn, "btnSignIn", wait: false);
            Assert.Contains(Service.Alice, Ui.Answer("OK"));
            Ui.WaitClosed(signIn);
            // A successful sign-in saves the user detail under BelnoRen_Outlook and Setting, with
            // the address typed into txtEmail.
            var saved = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting");
            Assert.Equal(Service.Alice, saved.EmailId);

            // Now that settings are saved, the same button opens SetupForm instead of the sign-in
            // form.
            Ui.Click(Ui.Ribbon("AddSyncHome"), "btnSetup");
            Ui.WaitForForm("SetupForm");
        }
        [Fact]
        public void EachWindowShowsItsOwnTabsAndTheRibbonXmlIsGivenForTheExplorerAndComposeWindowsOnly()
        {
            // Each tuple names a ribbon id, a text its bar must show and a text it must not show.
            foreach (var (window, shown, hidden) in new[]
            {
                ("Microsoft.Outlook.Explorer", "Sync-Now", "Send Link"),
                ("Microsoft.Outlook.Mail.Read", "Sync-Now", "Request Files"),
                ("Microsoft.Outlook.Mail.Compose", "Send Link", "Sync-Now"),
            })
            {
                string[] texts = Shown(window);
                Assert.Contains(shown, texts);
                Assert.DoesNotContain(hidden, texts);
            }
            // The explorer and compose windows get identical XML that wires Ribbon_Load, while the
            // read window gets an empty string.
            string explorer = Ui.Run(() => Ui.Host.LoadCustomUI("Microsoft.Outlook.Explorer"));
            Assert.Contains("onLoad=\"Ribbon_Load\"", explorer);
            Assert.Equal(explorer, Ui.Run(() => Ui.Host.LoadCustomUI("Microsoft.Outlook.Mail.Compose")));
            Assert.Equal(string.Empty, Ui.Run(() => Ui.Host.LoadCustomUI("Microsoft.Outlook.Mail.Read")));
        }

        /// <summary>The texts a window's ribbon bar shows.</summary>
        private static string[] Shown(string ribbonId) => Ui.Run(() =>
        {
            // The local recursive walk yields each child before its own descendants, giving every
            // control below the given one in depth-first pre-order, without the root.
            IEnumerable<Control> All(Control control) => control.Controls.Cast<Control>().SelectMany(child => All(child).Prepend(child));
            using (var bar = new RibbonBar())
            {
                bar.LoadRibbons(Ui.Host, ribbonId);
                // The texts are copied into an array before the using block disposes the bar.
                return All(bar).Select(control => control.Text).ToArray();
            }
        });

        [Fact]
        public void ASavedSignInCountsUntilItExpiresAndAFailedOneSavesNothing()
        {
            // A reply whose error.success is false makes SaveUserSettings return false, writes
            // nothing, and leaves the PIN check failing.
            Assert.False(AppManager.SaveUserSettings(new PinBasedAuthenticationHandler { error = new BusinessObject.ViewModel.Error { success = false } }, "123456", true, Service.Alice));
            Assert.Null(UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting"));
            Assert.False(AppManager.PinBasedValiadteUserSetting());

            // An expires of 600 gives a live token; the same reply is reused later with expires
            // set to -1.
            var reply = new PinBasedAuthenticationHandler { error = new BusinessObject.ViewModel.Error { success = true }, message = new PinMessage { token = "token-4711", expires = 600 } };
            Assert.True(AppManager.SaveUserSettings(reply, "123456", true, Service.Alice));
            var saved = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting");
            Assert.Equal("token-4711", saved.delegateToken);
            // The settings file doesn't show the token; one saved before it was encrypted still reads.
            string file = UserSettings.GetConfigFilePath("BelnoRen_Outlook", "Setting");
            string text = File.ReadAllText(file);
            Assert.DoesNotContain("token-4711", text);
            // Rewrites the file into the older shape, replacing the encrypted Token element with a
            // plain delegateToken element; reading it back must still yield the token.
            File.WriteAllText(file, text.Replace("<Token>" + Cryptography.EncryptText("token-4711") + "</Token>", "<delegateToken>token-4711</delegateToken>"));
            Assert.Equal("token-4711", ((DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting")).delegateToken);
            // isTokenValid and Pin are stored encrypted and decrypt to a value that parses as true
            // and to the PIN that was passed.
            Assert.True(Convert.ToBoolean(Cryptography.DecryptText(saved.isTokenValid)));
            Assert.Equal("123456", Cryptography.DecryptText(saved.Pin));
            Assert.True(AppManager.PinBasedValiadteUserSetting());
            // A successful save also writes the ContentSetting entry, with MailExplorerSetting set
            // to Upload Emails.
            Assert.Equal("Upload Emails", ((ContentSettingModel)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(ContentSettingModel), "ContentSetting")).MailExplorerSetting);

            reply.message.expires = -1;
            // With a negative expiry and the third argument false, the save still returns true but
            // leaves Pin null, and validation then fails.
            Assert.True(AppManager.SaveUserSettings(reply, "123456", false, Service.Alice));
            Assert.Null(((DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting")).Pin);
            Assert.False(AppManager.PinBasedValiadteUserSetting());
        }
    }
}
