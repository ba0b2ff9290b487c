/*
 * Runs the add-in's core sign-in, account, search, access and upload calls against the vault
 * service that Service starts on the configured address. xUnit makes a fresh class instance for
 * each test, so the constructor rebuilds the service from its seed data and signs in by PIN before
 * every test. The token it keeps is passed to every later call. Calls that change the vault, such
 * as adding a user or uploading, build on one another inside a test and are undone by the next
 * restart. Test parallelization is off for the assembly, so the one shared server is never
 * restarted under a running test.
 */
using System.IO;
using System.Linq;
using MeltaTor.BusinessObject.Model.AccessModel;
using MeltaTor.BusinessObject.ViewModel.Auth.MainResponse;
using MeltaTor.Core.AccountClientVerify;
using MeltaTor.Core.UploadVerification;
using MeltaTor.Core.UserVerification;
using MeltaTor.Services.Services.AccountServices;
using MeltaTor.Tests.Support;
using Newtonsoft.Json;
using Xunit;

namespace MeltaTor.Tests
{
    /// <summary>MeltaTor.Core's sign-in, account and upload calls against the vault stand-in.</summary>
    public class CoreTests
    {
        /// <summary>
        /// Delegate token of the default user, taken from the PIN sign-in reply.
        /// </summary>
        private readonly string token;

        public CoreTests()
        {
            // Restarting before sign-in matters: a stopped or changed service left by an earlier
            // test would otherwise carry over into this one.
            Service.Restart();
            token = Service.SignIn().message.token;
        }

        [Fact]
        public void PinSignInGivesATokenOncePerPinAndRefusesAWrongPin()
        {
            // The PIN flow starts from an authorization URL in the reply's message, and that URL
            // must lead to the service's PIN page for this client.
            var page = JsonConvert.DeserializeObject<AuthenticationHandler>(Authenticate.PinBasedAuthorizationURL(Service.ClientId));
            Assert.StartsWith(Service.Address + "auth/pin?client_id=", page.message.authorization_uri);

            // The PIN is read from the PIN page's HTML and then exchanged for a token.
            string pin = Service.GetPin("bob@contoso.example");
            var first = JsonConvert.DeserializeObject<PinBasedAuthenticationHandler>(Authenticate.PinBasedAuthorizeUser(Service.ClientId, "bob@contoso.example", pin).Result);
            Assert.True(first.error.success);
            // A good PIN yields a token of 32 characters and an expires value of 3600.
            Assert.Equal(32, first.message.token.Length);
            Assert.Equal(3600, first.message.expires);

            // The same PIN used a second time is refused, so each PIN yields one token.
            var again = JsonConvert.DeserializeObject<PinBasedAuthenticationHandler>(Authenticate.PinBasedAuthorizeUser(Service.ClientId, "bob@contoso.example", pin).Result);
            Assert.False(again.error.success);
            // A made-up PIN for another user is refused as well.
            var wrong = JsonConvert.DeserializeObject<PinBasedAuthenticationHandler>(Authenticate.PinBasedAuthorizeUser(Service.ClientId, Service.Alice, "x1").Result);
            Assert.False(wrong.error.success);
        }

        [Fact]
        public void KeySignInEndsWhereTheServiceRefusesTheWithheldClient()
        {
            // Sign-in by key returns the service's error text as a plain string rather than a
            // token.
            Assert.Equal("UnknownClient", Authenticate.AuthorizeUser(Service.Alice));
        }

        [Fact]
        public void AccountsAndChildrenAreListedAndAForeignTokenIsRefused()
        {
            var accounts = AccountClient.GetAccountList(token, Service.Alice).Result;
            // Accounts come back in the service's order, and the second one is flagged as a
            // developer account in its extra properties.
            Assert.Equal(new[] { "Contoso", "DevSandbox", "Fabrikam" }, accounts.Select(a => a.name));
            Assert.True(accounts[1].accountExProperties.developer_account);

            // Folder paths are given with backslashes from the account name down, and the folder's
            // children are listed by name.
            Assert.Equal(new[] { "budget.csv", "notes.txt", "spec.txt" }, AccountClient.GetSelectedNodebyAccountList(token, Service.Alice, "Contoso\\Projects\\Alpha").Select(c => c.name));
            // The child count sets the page size, so a folder of 60 files comes whole.
            Assert.Equal(60, AccountClient.GetSelectedNodebyAccountList(token, Service.Alice, "Contoso\\Projects\\Big").Count);

            // The token belongs to the user who signed in, so asking with another user's email
            // gets no list at all, not an empty one.
            Assert.Null(AccountClient.GetAccountList(token, "bob@contoso.example").Result);
        }

        [Fact]
        public void SearchFindsFilesBelowTheNodeWithTheirDavPath()
        {
            var found = AccountClient.GetSearchStringData(token, Service.Alice, "Contoso", "report");
            // The match lies three folders below the node, and its DAV path uses forward slashes
            // under /nodes/pth/.
            Assert.Equal("/nodes/pth/Contoso/Projects/Archive/2019/report-2019.txt", Assert.Single(found).dav_uri);
            // Searching from a sibling folder finds nothing, so the search covers only the given
            // node's subtree.
            Assert.Empty(AccountClient.GetSearchStringData(token, Service.Alice, "Contoso\\Shared", "report"));
        }

        [Fact]
        public void AccessIsGrantedThroughAccountAndVaultMembershipAndTheFolderAcl()
        {
            // An outside user who starts with no place in the account, the vault or the folder's
            // ACL.
            const string carol = "carol@partner.example";
            // Before any grant, the folder's ACL holds a member with permissions 2 and the
            // signed-in owner with 3, but not the outside user.
            var aces = AccountClient.GetEmailAccessStatus(token, Service.Alice, "Contoso\\Projects\\Alpha");
            Assert.Contains(aces, a => a.email == "erin@contoso.example" && a.permissions == 2);
            Assert.Contains(aces, a => a.email == Service.Alice && a.permissions == 3);
            Assert.DoesNotContain(aces, a => a.email == carol);

            // An empty string means the user is not in the account group; after the add, the same
            // check returns Success. A folder grant needs account membership, then vault
            // membership, then the user's id, in that order.
            Assert.Equal(string.Empty, AccountClient.CheckAccountUserGroup(token, Service.Alice, carol, "Contoso"));
            Assert.Equal("Success", AccountClient.AddUserToAccount(token, Service.Alice, carol, "Contoso"));
            Assert.Equal("Success", AccountClient.CheckAccountUserGroup(token, Service.Alice, carol, "Contoso"));
            Assert.Equal(string.Empty, AccountClient.CheckVaultUserGroup(token, Service.Alice, carol, "Contoso", "Projects"));
            Assert.Equal("Success", AccountClient.AddUserToVault(token, Service.Alice, carol, "Contoso", "Projects"));
            string id = AccountClient.GetUserIdForAccessGranting(token, Service.Alice, carol, "Contoso");
            // The id the service holds for the newly added user is the one the ACL update must
            // name.
            Assert.Equal("u-3", id);
            // Permissions 1 is written to the folder's ACL through the vault the user was just
            // added to.
            Assert.Equal("Success", AccountClient.GrantFolderAccess(token, Service.Alice, carol, "Contoso", "Projects", "Contoso\\Projects\\Alpha", new UpdateAclModel { user_id = id, permissions = 1 }));

            Assert.Contains(AccountClient.GetEmailAccessStatus(token, Service.Alice, "Contoso\\Projects\\Alpha"), a => a.email == carol && a.permissions == 1);
        }

        [Fact]
        public void EachAccountCallGivesAnEmptyReplyWhenTheServiceCantBeReached()
        {
            const string carol = "carol@partner.example";
            // With the service stopped, each raw service call below must absorb the connection
            // failure and return an empty string. The array is built after Stop, so all eleven
            // calls run against the unreachable address.
            Service.Stop();
            foreach (string reply in new[]
            {
                ClientAccountServices.GetApiSelectedAccount(token, Service.Alice, "Contoso", 10),
                ClientAccountServices.GetSearchStringDataApi(token, Service.Alice, "Contoso", "report"),
                ClientAccountServices.GetApiStructuredUnStructuredAccount(token, Service.Alice, "Contoso"),
                ClientAccountServices.GetEmailStatusApi(token, Service.Alice, "Contoso\\Projects\\Alpha"),
                ClientAccountServices.GrantAcessApi(token, Service.Alice, carol, "Contoso"),
                ClientAccountServices.CheckAccountUserGroupApi(token, Service.Alice, carol, "Contoso"),
                ClientAccountServices.AddUserToAccountApi(token, Service.Alice, carol, "Contoso"),
                ClientAccountServices.CheckVaultUserGroup(token, Service.Alice, carol, "Contoso", "Projects"),
                ClientAccountServices.AddUserToVaultApi(token, Service.Alice, carol, "Contoso", "Projects"),
                ClientAccountServices.GetUserIdForAccessGranting(token, Service.Alice, carol, "Contoso"),
                ClientAccountServices.GrantFolderAccess(token, Service.Alice, carol, "Contoso", "Projects", "Contoso\\Projects\\Alpha", "{}"),
            })
            {
                Assert.Equal(string.Empty, reply);
            }
        }

        [Fact]
        public void AnUploadLandsAndANameClashIsRefusedReplacedOrKeptBoth()
        {
            string local = Path.Combine(Path.GetTempPath(), "Quarterly plan.txt");
            File.WriteAllText(local, "first");
            // The last argument picks what happens on a name clash: 0 refuses, 1 replaces and 2
            // keeps both. The reply is XML text with Success and Name elements.
            string uploaded = Uploader.UploadFileToBelnoRenSelectedAccount("Contoso\\Projects\\Beta", local, Service.Alice, token, 0);
            Assert.Contains("<Success>true</Success>", uploaded);
            Assert.Contains("<Name>Quarterly plan.txt</Name>", uploaded);

            // A refused clash returns the message text instead of the XML reply.
            Assert.Equal("A file with the same name already exists, please choose another name.", Uploader.UploadFileToBelnoRenSelectedAccount("Contoso\\Projects\\Beta", local, Service.Alice, token, 0));
            // Keeping both stores the new copy as Quarterly plan (1).txt and leaves the first file
            // in place.
            Assert.Contains("<Name>Quarterly plan (1).txt</Name>", Uploader.UploadFileToBelnoRenSelectedAccount("Contoso\\Projects\\Beta", local, Service.Alice, token, 2));
            File.WriteAllText(local, "second");
            // Replacing keeps the original name. The contents are changed first so that the
            // replace uploads different data.
            Assert.Contains("<Name>Quarterly plan.txt</Name>", Uploader.UploadFileToBelnoRenSelectedAccount("Contoso\\Projects\\Beta", local, Service.Alice, token, 1));
            // After all four uploads the folder holds two files, so the replace did not add a
            // third.
            Assert.Equal(new[] { "Quarterly plan (1).txt", "Quarterly plan.txt" }, AccountClient.GetSelectedNodebyAccountList(token, Service.Alice, "Contoso\\Projects\\Beta").Select(c => c.name));
        }
    }
}
