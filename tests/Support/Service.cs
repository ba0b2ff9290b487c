// Test support: the vault stand-in, started fresh on the tests' ServiceApi address, and signing in to it
// by PIN through the add-in's own Authenticate calls.
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using MeltaTor.BusinessObject.Model.RequestDTO;
using MeltaTor.BusinessObject.ViewModel.Auth.MainResponse;
using MeltaTor.Core.AccountClientVerify;
using MeltaTor.Core.UserVerification;
using Newtonsoft.Json;
using Vault;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MeltaTor.Tests.Support
{
    public static class Service
    {
        public static readonly string Address = ConfigurationManager.AppSettings["ServiceApi"];
        public static readonly string ClientId = ConfigurationManager.AppSettings["ClientId"];
        public const string Alice = "alice@contoso.example";

        private static VaultServer server;

        /// <summary>Starts the vault stand-in again from its seed data.</summary>
        public static void Restart()
        {
            server?.Stop();
            server = new VaultServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "vault-data.json"));
            server.Start(Address);
        }

        /// <summary>Stops the vault stand-in, as a service that can't be reached.</summary>
        public static void Stop() => server.Stop();

        /// <summary>The PIN the sign-in service's PIN page gives the user.</summary>
        public static string GetPin(string email)
        {
            using (var web = new WebClient())
            {
                string page = web.DownloadString(Address + "auth/pin?client_id=" + ClientId + "&email=" + Uri.EscapeDataString(email));
                return Regex.Match(page, "id=\"pin\">(\\d+)<").Groups[1].Value;
            }
        }

        /// <summary>The names in a vault folder, as the signed-in user sees them.</summary>
        public static List<string> Names(string path)
        {
            var user = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting");
            return AccountClient.GetSelectedNodebyAccountList(user.delegateToken, user.EmailId, path).Select(child => child.name).ToList();
        }

        /// <summary>A vault node's properties, as the signed-in user sees them.</summary>
        public static Newtonsoft.Json.Linq.JToken Node(string path)
        {
            var user = (DTOUserDeatail)UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting");
            return Newtonsoft.Json.Linq.JObject.Parse(MeltaTor.Services.Services.AccountServices.ClientAccountServices.GetApiStructuredUnStructuredAccount(user.delegateToken, user.EmailId, path))["message"];
        }

        /// <summary>Signs the user in by PIN and returns the reply.</summary>
        public static PinBasedAuthenticationHandler SignIn(string email = Alice) =>
            JsonConvert.DeserializeObject<PinBasedAuthenticationHandler>(Authenticate.PinBasedAuthorizeUser(ClientId, email, GetPin(email)).Result);
    }
}
