using System;
using System.Configuration;
using System.Diagnostics;
using System.Windows.Forms;
using MeltaTor.BusinessObject.Logging;
using MeltaTor.BusinessObject.MessageNotification;
using MeltaTor.BusinessObject.Model.RequestDTO;
using MeltaTor.BusinessObject.ViewModel.Auth.MainResponse;
using MeltaTor.Common;
using MeltaTor.Core.UserVerification;
using Newtonsoft.Json;

namespace MeltaTor
{
    /// <summary>
    /// The sign-in window: the user gets a PIN from the service's PIN page and signs in with it.
    /// </summary>
    public partial class UserSetupForm : Form
    {
        /// <summary>
        /// The add-in's client id at the sign-in service.
        /// </summary>
        private static string ClientId => ConfigurationManager.AppSettings["ClientId"];

        /// <summary>
        /// Initializes a new instance of the <see cref="UserSetupForm"/> class.
        /// </summary>
        public UserSetupForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills in the saved sign-in, if any, and says whether it is still valid.
        /// </summary>
        private void UserSetupForm_Load(object sender, EventArgs e)
        {
            try
            {
                DTOUserDeatail dtoUserDetail = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting");
                if (dtoUserDetail != null)
                {
                    txtEmail.Text = dtoUserDetail.EmailId;
                    // The PIN is saved only when Remember me was ticked.
                    chkRememberMe.Checked = !string.IsNullOrEmpty(dtoUserDetail.Pin);
                    lblStatus.Text = AppManager.PinBasedValiadteUserSetting()
                        ? "You are signed in as " + dtoUserDetail.EmailId + ". The sign-in is still valid."
                        : "The sign-in of " + dtoUserDetail.EmailId + " has expired. Please get a new PIN and sign in again.";
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
        }

        /// <summary>
        /// Shows the address of the PIN page and opens it in the browser.
        /// </summary>
        private void lnkGetPin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                AuthenticationHandler handler = ReadReply<AuthenticationHandler>(Authenticate.PinBasedAuthorizationURL(ClientId));
                if (handler?.error == null || !handler.error.success || string.IsNullOrEmpty(handler.message?.authorization_uri))
                {
                    MessageControl.ShowErrorMessageBox(string.IsNullOrEmpty(handler?.error?.error_text) ? "The BelnoRen PIN page could not be reached." : handler.error.error_text);
                    return;
                }
                txtPinPage.Text = handler.message.authorization_uri;
                try
                {
                    Process.Start(handler.message.authorization_uri);
                }
                catch (Exception ex)
                {
                    // No browser could be started: the address stays shown for the user to open.
                    LogMessage.LogError(ex);
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
        }

        /// <summary>
        /// Signs in with the e-mail and PIN, saves the sign-in and closes the add-in's other windows.
        /// </summary>
        private async void btnSignIn_Click(object sender, EventArgs e)
        {
            string email = txtEmail.Text.Trim();
            string pin = txtPin.Text.Trim();
            if (email.Length == 0 || pin.Length == 0)
            {
                MessageControl.ShowWarningMessageBox("Please enter your e-mail address and the PIN.");
                return;
            }
            btnSignIn.Enabled = false;
            try
            {
                PinBasedAuthenticationHandler handler = ReadReply<PinBasedAuthenticationHandler>(await Authenticate.PinBasedAuthorizeUser(ClientId, email, pin));
                if (handler?.error == null || !handler.error.success)
                {
                    MessageControl.ShowErrorMessageBox(string.IsNullOrEmpty(handler?.error?.error_text) ? "The PIN is not valid." : handler.error.error_text);
                }
                else if (AppManager.SaveUserSettings(handler, pin, chkRememberMe.Checked, email))
                {
                    MessageControl.ShowSucessMessageBox("You are signed in to BelnoRen as " + email + ".");
                    AppManager.CloseAllOpenWindows();
                    Close();
                }
                else
                {
                    MessageControl.ShowErrorMessageBox("The sign-in could not be saved. Please try again.");
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            finally
            {
                // After a successful sign-in the form is already closed.
                if (!IsDisposed)
                {
                    btnSignIn.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Closes the window without signing in.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Reads a reply of the sign-in service; null when it is empty or not JSON.
        /// </summary>
        private static T ReadReply<T>(string response) where T : class
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(response ?? string.Empty);
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
                return null;
            }
        }
    }
}
