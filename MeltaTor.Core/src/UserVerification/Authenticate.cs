/*
 * Obtains a delegation token for a user in one of two ways. AuthorizeUser runs a fixed chain
 * against UserValidationService: it fetches a nonce for the client id, trades a self-signed token
 * built from it for a client token, asks whether the user has authorized the client, and then
 * requests the delegation token. If authorization is missing, blocking dialogs send the user to
 * the authorization page in a browser and offer a retry. The PIN methods split the work into two
 * calls: one returns the reply holding the PIN page address, and the other exchanges the user's
 * PIN for a token. Every method logs exceptions and returns an empty string in their place.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Forms;

using MeltaTor.BusinessObject.Logging;
using MeltaTor.BusinessObject.ResourceFile;
using MeltaTor.BusinessObject.Enum;
using MeltaTor.BusinessObject.ViewModel.Auth.MainResponse;
using MeltaTor.BusinessObject.ViewModel.Auth.Response;
using MeltaTor.Services.Services.Authenticate;


namespace MeltaTor.Core.UserVerification
{
    public class Authenticate
    {
        /// <summary>
        /// Method to Authorize user.
        /// </summary>
        /// <param name="svUserEmail"></param>
        /// <returns></returns>
        public static string AuthorizeUser(string svUserEmail)
        {
            // Each reply's success flag is tested directly and again against this flag, and both
            // tests pass only when success is true.
            bool expectedSuccess = true;

            string DeveloperClientId = "<developer-client-id>";

            string privateKey = "<private-key>";

            string result = string.Empty;

            try
            {
                // With no client id, no request is made and the result is the name of the
                // UserAuthenticationFailed code.
                if (string.IsNullOrEmpty(DeveloperClientId))
                {
                    result = UserAuthenticationResultCodes.UserAuthenticationFailed.ToString();
                }
                else
                {
                    AuthenticationHandler getNonceResponseHandler = JsonConvert.DeserializeObject<AuthenticationHandler>(UserValidationService.GetNonce(DeveloperClientId));

                    if (getNonceResponseHandler.error.success)
                    {
                        if (getNonceResponseHandler.error.success == expectedSuccess)
                        {
                            // The nonce code from the first reply, the private key and the client
                            // id go into SelfSignedToken.Generate. The token it returns is what
                            // the service trades for a client token.
                            AuthenticationHandler getClientTokenHandler = JsonConvert.DeserializeObject<AuthenticationHandler>(UserValidationService.GetClientToken(SelfSignedToken.Generate(privateKey, DeveloperClientId, getNonceResponseHandler.message.code)));

                            if (getClientTokenHandler.error.success)
                            {
                                if (getClientTokenHandler.error.success == expectedSuccess)
                                {
                                    // The client token from the previous reply and the user's
                                    // email are used to ask whether this user has authorized the
                                    // client. The reply also carries the authorization_uri used
                                    // below.
                                    AuthenticationHandler getUserAuthorizationHandler = JsonConvert.DeserializeObject<AuthenticationHandler>(UserValidationService.GetUserAuthorization(DeveloperClientId, getClientTokenHandler.message.token, svUserEmail));

                                    if (getUserAuthorizationHandler.error.success)
                                    {


                                        if (getUserAuthorizationHandler.error.success == expectedSuccess)
                                        {
                                            // Only an explicit false opens the dialogs. A true
                                            // value goes straight on to the delegation token
                                            // request.
                                            if (getUserAuthorizationHandler.message.authorized == false)
                                            {
                                                // Both dialogs are modal and block this thread until
                                                // the user answers. DefaultDesktopOnly shows them on
                                                // the active desktop.
                                                DialogResult authorizationResult = MessageBox.Show(CommonResource.UserAuthorizationMessage, "Authorization", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

                                                switch (authorizationResult)
                                                {
                                                    case DialogResult.OK:
                                                        // Opens the authorization address with the system's
                                                        // default handler and returns at once, without
                                                        // waiting for the user to finish there.
                                                        Process.Start(getUserAuthorizationHandler.message.authorization_uri);

                                                        DialogResult retryResult = MessageBox.Show(CommonResource.BelnoRenRequiredConnectionMsg, "Authorize BelnoRen", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

                                                        if (DialogResult.Retry == retryResult)
                                                        {
                                                            // A retry starts the sign-in again with a new nonce
                                                            // and client token, and its result is this call's.
                                                            return AuthorizeUser(svUserEmail);
                                                        }
                                                        else
                                                        {
                                                            // This literal is returned in place of a token, so
                                                            // callers must check for it before using the result
                                                            // as one.
                                                            return "AuthorizationCanceled";
                                                        }
                                                    case DialogResult.Cancel:
                                                        return "AuthorizationCanceled";
                                                }
                                            }
                                            // Reached when consent already existed.
                                            AuthenticationHandler getUserAccessTokenHandler = JsonConvert.DeserializeObject<AuthenticationHandler>(UserValidationService.GetDelegationToken(DeveloperClientId, getClientTokenHandler.message.token, svUserEmail));
                                            if (getUserAccessTokenHandler.error.success)
                                            {
                                                if (getUserAccessTokenHandler.error.success == expectedSuccess)
                                                {
                                                    result = getUserAccessTokenHandler.message.token;
                                                }
                                            }
                                            else
                                            {
                                                // A failed token request yields its error code as
                                                // text, the same form used for failures earlier in
                                                // the chain.
                                                result = getUserAccessTokenHandler.error.error_code.ToString();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A failed authorization query ends the chain here, and no
                                        // delegation token is requested.
                                        result = getUserAuthorizationHandler.error.error_code.ToString();
                                    }
                                }
                            }
                            else
                            {
                                result = getClientTokenHandler.error.error_code.ToString();
                            }
                        }
                    }
                    else
                    {
                        // A failed nonce request ends the chain here, and no later call is made.
                        result = getNonceResponseHandler.error.error_code.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);

            }
            return result;
        }
        /// <summary>
        /// Gets the PIN based delegation token for user
        /// </summary>
        /// <param name="developerClientId">developer client id</param>
        /// <param name="UserEmail">sv user</param>
        /// <param name="authorizationPIN">authorization PIN</param>
        /// <returns>delegation token response</returns>
        public static async Task<string> PinBasedAuthorizeUser(string developerClientId, string UserEmail, string authorizationPIN)
        {
            string response = string.Empty;
            try
            {

                // Awaits the PIN exchange and returns the service's reply as is, without parsing
                // it. An exception leaves the empty string.
                response = await UserValidationService.GetPinBasedDeligationToken(developerClientId, UserEmail, authorizationPIN);

            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return response;
        }

        /// <summary>
        /// Returns the service's reply, which holds the address of the page that gives the user a PIN.
        /// </summary>
        public static string PinBasedAuthorizationURL(string developerClientId)
        {

            string response = string.Empty;
            try
            {
                // This call is synchronous, unlike the PIN exchange. The raw reply is returned
                // without parsing, or the empty string after a logged exception.
                response = UserValidationService.GetAuthorizationURL(developerClientId);

            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return response;
        }
    }
}
