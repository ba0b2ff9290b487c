using System;
using System.Linq;
using System.Windows.Forms;
using MeltaTor.BusinessObject.Manager.EncryptionDecryption;
using MeltaTor.BusinessObject.Model.EmailTemplate;
using MeltaTor.BusinessObject.Model.RequestDTO;
using MeltaTor.BusinessObject.ViewModel.Auth.MainResponse;
using MeltaTor.BusinessObject.ViewModel.Auth.Response;
using MeltaTor.Common;
using MeltaTor.Tests.Support;
using Xunit;

namespace MeltaTor.Tests
{
    /// <summary>The add-in inside the Outlook stand-in: its ribbon XML, and signing in.</summary>
    public class AddInTests
    {
        public AddInTests()
        {
            Ui.Start(signIn: false);
        }

        [Fact]
        public void TheFirstClickLeadsThroughThePinSignInToTheButtonsForm()
        {
            Ui.Click(Ui.Ribbon("AddSyncHome"), "btnSetup");
            Form signIn = Ui.WaitForForm("UserSetupForm");
            Assert.DoesNotContain(Ui.Forms(), form => form.Name == "SetupForm");

            Ui.Run(() => Ui.Find<TextBox>(signIn, "txtEmail").Text = Service.Alice);
            Ui.Run(() => typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(Ui.Find<LinkLabel>(signIn, "lnkGetPin"), new object[] { new LinkLabelLinkClickedEventArgs(null) }));
            Assert.StartsWith(Service.Address + "auth/pin?client_id=meltator-outlook", Ui.Run(() => Ui.Find<TextBox>(signIn, "txtPinPage").Text));

            Ui.Run(() => Ui.Find<TextBox>(signIn, "txtPin").Text = "000");
            Ui.Press(signIn, "btnSignIn", wait: false);
            Assert.Equal("The PIN is not valid.", Ui.Answer("OK"));
            Assert.Null(UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting"));

            Ui.Run(() => Ui.Find<TextBox>(signIn, "txtPin").Text = Service.GetPin(Service.Alice));
            Ui.Press(signIn, "btnSignIn", wait: false);
            Assert.Contains(Service.Alice, Ui.Answer("OK"));
            Ui.WaitClosed(signIn);
            var saved = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting");
            Assert.Equal(Service.Alice, saved.EmailId);

            Ui.Click(Ui.Ribbon("AddSyncHome"), "btnSetup");
            Ui.WaitForForm("SetupForm");
        }
    }
}
