namespace MeltaTor.Services.Services.Authenticate
{
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;

    /// <summary>
    /// The sign-in service's calls: nonce, client token, consent check and delegation token for a
    /// registered application, and the PIN sign-in. Each returns the raw response body.
    /// </summary>
    public static class UserValidationService
    {
        public static string GetNonce(string developerClientId) =>
            ServiceRequest.Send(HttpMethod.Get, "auth/nonce?client_id=" + Uri.EscapeDataString(developerClientId), null);

        /// <summary>Exchanges the application's signed assertion for a client token.</summary>
        public static string GetClientToken(string selfSignedToken) =>
            ServiceRequest.Send(HttpMethod.Post, "auth/token", null, ServiceRequest.Json(new { assertion = selfSignedToken }));

        /// <summary>Whether the user has consented to the application, and the consent page.</summary>
        public static string GetUserAuthorization(string developerClientId, string clientToken, string userEmail) =>
            ServiceRequest.Send(HttpMethod.Get, "auth/authorization?client_id=" + Uri.EscapeDataString(developerClientId) + "&email=" + Uri.EscapeDataString(userEmail), "Bearer " + clientToken);

        public static string GetDelegationToken(string developerClientId, string clientToken, string userEmail) =>
            ServiceRequest.Send(HttpMethod.Post, "auth/delegation", "Bearer " + clientToken, ServiceRequest.Json(new { client_id = developerClientId, email = userEmail }));

        /// <summary>Signs the user in with the PIN the PIN page gave them.</summary>
        public static Task<string> GetPinBasedDeligationToken(string developerClientId, string userEmail, string pin) =>
            ServiceRequest.SendAsync(HttpMethod.Post, "auth/pin/token", null, ServiceRequest.Json(new { client_id = developerClientId, email = userEmail, pin }));

        /// <summary>The reply holds the address of the page that gives a user a PIN.</summary>
        public static string GetAuthorizationURL(string developerClientId) =>
            ServiceRequest.Send(HttpMethod.Get, "auth/pin/url?client_id=" + Uri.EscapeDataString(developerClientId), null);
    }
}
