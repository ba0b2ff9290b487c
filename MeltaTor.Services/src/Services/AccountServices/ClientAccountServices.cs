/*
 * Wraps the vault REST endpoints this program uses: reading node listings, searching under a node,
 * checking and adding a user's group membership at account and vault level, and posting a folder's
 * access list. Every helper repeats the same steps: force TLS 1.2, build a client on the shared
 * base address, add JSON accept and Basic headers, fill placeholders in a relative path, send, and
 * read the body. The only shared state is the cached base address and the process-wide TLS
 * setting. No call order is enforced, but the read calls for group membership pair naturally with
 * the PUT calls that add it. Only GetAccount is asynchronous; every other helper blocks on the
 * request.
 */
namespace MeltaTor.Services.Services.AccountServices
{
    using System;
    using System.Net.Http;
    using System.Net;
    using System.Text;

    using MeltaTor.BusinessObject.Logging;
    using MeltaTor.BusinessObject.Manager;
    using System.Threading.Tasks;

    /// <summary>
    /// Static helpers for the vault REST service. Each call builds its own HttpClient, sends Basic
    /// credentials made from the caller's e-mail and delegation token, and returns the raw response
    /// body as text. The body is returned whatever the HTTP status, so callers must inspect it
    /// themselves; a request that throws is logged and gives an empty string.
    /// </summary>
    public class ClientAccountServices
    {
        #region Properties
        /// <summary>
        /// Holds the base address once built; stays null until the first successful read of
        /// ServiceApi.
        /// </summary>
        private static Uri _serviceApi;

        /// <summary>
        /// The base address is created on first use and then reused for every client. It ends in
        /// "/" so that the relative paths below, which have no leading slash, are appended to it
        /// rather than replacing its path. The ServiceApi application setting, where set, replaces the
        /// service's own address.
        /// </summary>
        internal static Uri ServiceApi
        {
            get
            {
                // The setting is read only while the field is null, so later edits to it are not
                // seen by this process once a value is cached.
                if (Utility.IsNull(_serviceApi))
                {
                    // A setting that is not an absolute URI makes the Uri constructor throw; every
                    // caller reads ServiceApi inside its try, so the error is logged and an empty
                    // string returned, and the field stays null so the next call tries again.
                    _serviceApi = new Uri(System.Configuration.ConfigurationManager.AppSettings["ServiceApi"] ?? "https://rest.belnoren.com/");

                    return _serviceApi;
                }

                return _serviceApi;
            }
        }

        /// <summary>
        /// Lists the children of the fixed "pth" node, first 50 sorted by name ascending. Unlike
        /// the other helpers it awaits instead of blocking, so the caller receives a Task and no
        /// thread is held while the request runs.
        /// </summary>
        public static async Task<string> GetAccount(string delegationToken, string userEmail)
        {
            string responseData = string.Empty;
            try
            {
                // Assigning rather than combining flags limits every connection made through
                // ServicePointManager in the process to TLS 1.2, not just this client's.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                using (var client = new HttpClient { BaseAddress = ServiceApi })
                {
                    // TryAddWithoutValidation skips header parsing, so the header is added as
                    // given and no format exception can arise here.
                    client.DefaultRequestHeaders.TryAddWithoutValidation("accept", "application/json");
                    var base64Token = Convert.ToBase64String(Encoding.ASCII.GetBytes(userEmail + ":" + delegationToken));

                    client.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", "Basic " + base64Token);
                    // The relative path has no leading slash, so it is appended after the base
                    // address's own path.
                    using (var response = await client.GetAsync("nodes/pth?children=1&direction=asc&eprop=1&page=0&per_page=50&sort=name&vprop=1"))
                    {
                        responseData = await response.Content.ReadAsStringAsync();
                    }

                }

            }
            catch (Exception ex)
            {
                // Only the exception is logged; responseData is still empty, which is what the
                // caller gets back.
                LogMessage.LogError(ex);
            }
            return responseData;

        }


        /// <summary>
        /// Lists the children of one named node, with the page size set by the caller. For
        /// selectedNodeVal "acme" and childrenCount 200 the path becomes
        /// "nodes/pth/acme?children=1&amp;direction=asc&amp;eprop=1&amp;page=0&amp;per_page=200&amp;sort=name&amp;vprop=1".
        /// Only page 0 is ever asked for, so childrenCount must cover every child the caller wants.
        /// </summary>
        public static string GetApiSelectedAccount(string delegationToken, string userEmail, string selectedNodeVal, long childrenCount)
        {
            Task<string> responseData = null;
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                using (var client = new HttpClient { BaseAddress = ServiceApi })
                {
                    client.DefaultRequestHeaders.TryAddWithoutValidation("accept", "application/json");
                    var base64Token = Convert.ToBase64String(Encoding.ASCII.GetBytes(userEmail + ":" + delegationToken));

                    client.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", "Basic " + base64Token);
                    // The node value goes in unescaped, so a "/" in it reaches a nested node,
                    // while a "?", "&" or "#" would change the query itself.
                    var path = "nodes/pth/{AccountName}?children=1&direction=asc&eprop=1&page=0&per_page={MaxClientsPerPage}&sort=name&vprop=1"
                        .Replace("{AccountName}", selectedNodeVal)
                        .Replace("{MaxClientsPerPage}", childrenCount.ToString());
                    // Blocking on Result wraps any send failure in an AggregateException, which
                    // the catch below still handles as a plain Exception.
                    using (var response = client.GetAsync(path))
                    {
                        responseData = response.Result.Content.ReadAsStringAsync();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
           // If an exception is thrown before the read starts the task stays null and an empty
           // string comes back; otherwise Result waits for the body text.
           return responseData?.Result ?? string.Empty;
        }


        /// <summary>
        /// Searches beneath selectedNodePath, returning the first page of 50 matches sorted by
        /// name. Only the search text is escaped: "a b&amp;c" is sent as "a%20b%26c", while the
        /// path value is inserted as typed.
        /// </summary>
        public static string GetSearchStringDataApi(string delegationToken, string userEmail, string selectedNodePath, string searchString)
        {
            Task<string> responseData = null;
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                using (var client = new HttpClient { BaseAddress = ServiceApi })
                {
                    client.DefaultRequestHeaders.TryAddWithoutValidation("accept", "application/json");
                    var base64Token = Convert.ToBase64String(Encoding.ASCII.GetBytes(userEmail + ":" + delegationToken));

                    client.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", "Basic " + base64Token);
                    // The search text is encoded for the query, so spaces, "&" and "#" in it are
                    // searched for as typed.
                    var path = "nodes/pth/{SelectedPath}?children=100&acl=false&eprop=false&search={searchString}&sort=name&direction=asc&page=0&per_page=50&vprop=false&sprop=false"
                        .Replace("{SelectedPath}", selectedNodePath)
                        .Replace("{searchString}", Uri.EscapeDataString(searchString));
                    using (var response = client.GetAsync(path))
                    {
                        responseData = response.Result.Content.ReadAsStringAsync();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return responseData?.Result ?? string.Empty;
        }


        /// <summary>
        /// Fetches a single node with eprop=1 and bprop=1 and no paging or child options, so the
        /// body describes that node rather than a listing.
        /// </summary>
        public static string GetApiStructuredUnStructuredAccount(string delegationToken, string userEmail, string selectedNodeVal)
        {
            Task<string> responseData = null;
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                using (var client = new HttpClient { BaseAddress = ServiceApi })
                {
                    client.DefaultRequestHeaders.TryAddWithoutValidation("accept", "application/json");
                    var base64Token = Convert.ToBase64String(Encoding.ASCII.GetBytes(userEmail + ":" + delegationToken));

                    client.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", "Basic " + base64Token);
                    // As in the other path helpers, the account value is inserted without
                    // escaping.
                    var path = "nodes/pth/{AccountName}?eprop=1&bprop=1"
                        .Replace("{AccountName}", selectedNodeVal);
                    using (var response = client.GetAsync(path))
                    {
                        responseData = response.Result.Content.ReadAsStringAsync();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return responseData?.Result ?? string.Empty;
        }

        /// <summary>
        /// Reads one node with children=0 and acl=true, so the body carries that node's access list
        /// without any child entries.
        /// </summary>
        public static string GetEmailStatusApi(string delegationToken, string userEmail, string selectedNode)
        {
            Task<string> responseData = null;
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                using (var client = new HttpClient { BaseAddress = ServiceApi })
                {
                    client.DefaultRequestHeaders.TryAddWithoutValidation("accept", "application/json");
                    var base64Token = Convert.ToBase64String(Encoding.ASCII.GetBytes(userEmail + ":" + delegationToken));

                    client.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", "Basic " + base64Token);
                    // The query differs from CheckAccountUserGroupApi's by acl=true, and it
                    // addresses a "pth" node rather than a group member.
                    var path = "nodes/pth/{SelectedNode}?children=0&acl=true&eprop=false&sort=name&direction=asc&page=0&per_page=50&vprop=false&sprop=false"
                        .Replace("{SelectedNode}", selectedNode);
                    using (var response = client.GetAsync(path))
                    {
                        responseData = response.Result.Content.ReadAsStringAsync();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return responseData?.Result ?? string.Empty;
        }


        /// <summary>
        /// Sends a PUT with no body to add emailToGrantAccess to the account's Users group; the
        /// request is the same one AddUserToAccountApi sends, only the placeholder names differ.
        /// </summary>
        public static string GrantAcessApi(string delegationToken, string userEmail, string emailToGrantAccess, string accountName)
        {
            Task<string> responseData = null;
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                using (var client = new HttpClient { BaseAddress = ServiceApi })
                {
                    client.DefaultRequestHeaders.TryAddWithoutValidation("accept", "application/json");
                    var base64Token = Convert.ToBase64String(Encoding.ASCII.GetBytes(userEmail + ":" + delegationToken));

                    client.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", "Basic " + base64Token);
                    // Each placeholder is a literal token swapped by plain string Replace; neither
                    // value is escaped, so an e-mail holding "+" or "#" is sent as typed.
                    var path = "nodes/grp/accounts/{AccountName}/groups/Users/{EmailToGrantAccess}"
                        .Replace("{EmailToGrantAccess}", emailToGrantAccess).Replace("{AccountName}", accountName);
                    // Passing null content sends the PUT with an empty body; the membership is
                    // carried by the path alone.
                    using (var response = client.PutAsync(path, null))
                    {
                        responseData = response.Result.Content.ReadAsStringAsync();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return responseData?.Result ?? string.Empty;
        }


        /// <summary>
        /// Reads the member entry for emailToGrantAccess in the account's Users group; the caller
        /// tells presence from absence only by inspecting the returned body.
        /// </summary>
        public static string CheckAccountUserGroupApi(string delegationToken, string userEmail, string emailToGrantAccess, string accountName)
        {
            Task<string> responseData = null;
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                using (var client = new HttpClient { BaseAddress = ServiceApi })
                {
                    client.DefaultRequestHeaders.TryAddWithoutValidation("accept", "application/json");
                    var base64Token = Convert.ToBase64String(Encoding.ASCII.GetBytes(userEmail + ":" + delegationToken));

                    client.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", "Basic " + base64Token);
                    // The query is identical to GetUserIdForAccessGranting's except that eprop is
                    // false here.
                    var path = "nodes/grp/accounts/{belnoren_account_name}/groups/Users/{belnoren_userforacl_email}?children=0&acl=false&eprop=false&sort=name&direction=asc&page=0&per_page=50&vprop=false&sprop=false"
                        .Replace("{belnoren_userforacl_email}", emailToGrantAccess).Replace("{belnoren_account_name}", accountName);
                    using (var response = client.GetAsync(path))
                    {
                        responseData = response.Result.Content.ReadAsStringAsync();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return responseData?.Result ?? string.Empty;
        }

        /// <summary>
        /// Adds emailToGrantAccess to the account's Users group with a bodiless PUT; same path
        /// shape as CheckAccountUserGroupApi without its query string.
        /// </summary>
        public static string AddUserToAccountApi(string delegationToken, string userEmail, string emailToGrantAccess, string accountName)
        {
            Task<string> responseData = null;
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                using (var client = new HttpClient { BaseAddress = ServiceApi })
                {
                    client.DefaultRequestHeaders.TryAddWithoutValidation("accept", "application/json");
                    var base64Token = Convert.ToBase64String(Encoding.ASCII.GetBytes(userEmail + ":" + delegationToken));

                    client.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", "Basic " + base64Token);
                    // The order of the two Replace calls does not matter for ordinary values,
                    // since neither e-mail nor account name contains the other placeholder's
                    // token.
                    var path = "nodes/grp/accounts/{belnoren_account_name}/groups/Users/{belnoren_userforacl_email}"
                        .Replace("{belnoren_userforacl_email}", emailToGrantAccess).Replace("{belnoren_account_name}", accountName);
                    using (var response = client.PutAsync(path, null))
                    {
                        responseData = response.Result.Content.ReadAsStringAsync();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return responseData?.Result ?? string.Empty;
        }

        /// <summary>
        /// Vault-level counterpart of CheckAccountUserGroupApi: the same member read, with
        /// "vaults/{vault}" inserted between the account and its groups.
        /// </summary>
        public static string CheckVaultUserGroup(string delegationToken, string userEmail, string emailToGrantAccess, string accountName, string vaultName)
        {
            Task<string> responseData = null;
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                using (var client = new HttpClient { BaseAddress = ServiceApi })
                {
                    client.DefaultRequestHeaders.TryAddWithoutValidation("accept", "application/json");
                    var base64Token = Convert.ToBase64String(Encoding.ASCII.GetBytes(userEmail + ":" + delegationToken));

                    client.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", "Basic " + base64Token);
                    var path = "nodes/grp/accounts/{belnoren_account_name}/vaults/{belnoren_vault_name}/groups/Users/{belnoren_userforacl_email}?children=0&acl=false&eprop=false&sort=name&direction=asc&page=0&per_page=50&vprop=false&sprop=false"
                        .Replace("{belnoren_userforacl_email}", emailToGrantAccess).Replace("{belnoren_account_name}", accountName).Replace("{belnoren_vault_name}", vaultName);
                    using (var response = client.GetAsync(path))
                    {
                        responseData = response.Result.Content.ReadAsStringAsync();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return responseData?.Result ?? string.Empty;
        }


        /// <summary>
        /// Vault-level counterpart of AddUserToAccountApi, adding the user to the vault's Users
        /// group with a bodiless PUT.
        /// </summary>
        public static string AddUserToVaultApi(string delegationToken, string userEmail, string emailToGrantAccess, string accountName, string vaultName)
        {
            Task<string> responseData = null;
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                using (var client = new HttpClient { BaseAddress = ServiceApi })
                {
                    client.DefaultRequestHeaders.TryAddWithoutValidation("accept", "application/json");
                    var base64Token = Convert.ToBase64String(Encoding.ASCII.GetBytes(userEmail + ":" + delegationToken));

                    client.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", "Basic " + base64Token);
                    var path = "nodes/grp/accounts/{belnoren_account_name}/vaults/{belnoren_vault_name}/groups/Users/{belnoren_userforacl_email}"
                        .Replace("{belnoren_userforacl_email}", emailToGrantAccess).Replace("{belnoren_account_name}", accountName).Replace("{belnoren_vault_name}", vaultName);
                    // Any HTTP status, including a rejection, still yields the response body; only
                    // a thrown exception yields the empty string.
                    using (var response = client.PutAsync(path, null))
                    {
                        responseData = response.Result.Content.ReadAsStringAsync();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return responseData?.Result ?? string.Empty;
        }

        /// <summary>
        /// Same member read as CheckAccountUserGroupApi but with eprop=true, so the body includes
        /// the extra properties the caller reads the user id from.
        /// </summary>
        public static string GetUserIdForAccessGranting(string delegationToken, string userEmail, string emailToGrantAccess, string accountName)
        {
            Task<string> responseData = null;
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                using (var client = new HttpClient { BaseAddress = ServiceApi })
                {
                    client.DefaultRequestHeaders.TryAddWithoutValidation("accept", "application/json");
                    var base64Token = Convert.ToBase64String(Encoding.ASCII.GetBytes(userEmail + ":" + delegationToken));

                    client.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", "Basic " + base64Token);
                    // The e-mail is substituted first, then the account name, each without
                    // escaping.
                    var path = "nodes/grp/accounts/{belnoren_account_name}/groups/Users/{belnoren_userforacl_email}?children=0&acl=false&eprop=true&sort=name&direction=asc&page=0&per_page=50&vprop=false&sprop=false"
                        .Replace("{belnoren_userforacl_email}", emailToGrantAccess).Replace("{belnoren_account_name}", accountName);
                    using (var response = client.GetAsync(path))
                    {
                        responseData = response.Result.Content.ReadAsStringAsync();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return responseData?.Result ?? string.Empty;
        }

        /// <summary>
        /// Posts the caller-built JSON to the folder node; the folder name alone fills the path,
        /// and the access to grant travels in the body.
        /// </summary>
        public static string GrantFolderAccess(string delegationToken, string userEmail, string emailToGrantAccess, string accountName, string vaultName, string folderName, string jsonStringContent)
        {
            Task<string> responseData = null;
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                using (var client = new HttpClient { BaseAddress = ServiceApi })
                {
                    client.DefaultRequestHeaders.TryAddWithoutValidation("accept", "application/json");
                    var base64Token = Convert.ToBase64String(Encoding.ASCII.GetBytes(userEmail + ":" + delegationToken));

                    client.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", "Basic " + base64Token);
                    // JSON is sent as UTF-8, so every character of the access list arrives as it is.
                    using (StringContent json = new StringContent(jsonStringContent,Encoding.UTF8,"application/json"))
                    {
                        // folderName is inserted as given, so it must already be the node path
                        // below "nodes/pth/", including any "/" separators.
                        var path = "nodes/pth/{SelectedNode}?children=0&acl=false&eprop=false&sort=name&direction=asc&page=0&per_page=50&vprop=false&sprop=false"
                        .Replace("{SelectedNode}", folderName);
                        // The POST is blocked on like the GET helpers; the StringContent is
                        // disposed only after the response task has been read from.
                        using (var response = client.PostAsync(path, json))
                        {
                            responseData = response.Result.Content.ReadAsStringAsync();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return responseData?.Result ?? string.Empty;
        }



        #endregion Properties
    }
}
