/*
 * Wraps the account service calls for one user. Each method hands the delegation token, the user
 * email and its own extra arguments to a ClientAccountServices method, then parses the JSON reply
 * into an AccountHandler. Only when error.success is true does it take a piece of the reply's
 * message: the child list, the whole message, the ACE list, a user id, or the marker "Success".
 * The methods are static and share no state, and only GetAccountList awaits its service call. A
 * reply that reports failure gives null or an empty string. Exceptions are logged and swallowed,
 * except in GetEmailAccessStatus, which logs and rethrows.
 */
using MeltaTor.BusinessObject.Logging;
using MeltaTor.BusinessObject.Manager;
using MeltaTor.BusinessObject.Model.AccessModel;
using MeltaTor.BusinessObject.ViewModel.AccountDetails;
using MeltaTor.Services.Services.AccountServices;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace MeltaTor.Core.AccountClientVerify
{
    /// <summary>
    /// The class holds no fields, so each result depends only on the arguments passed and on the
    /// reply the service gives.
    /// </summary>
    public class AccountClient
    {
        /// <summary>
        /// Gets account lists
        /// </summary>
        /// <param name="delegationToken">token string</param>
        /// <param name="userEmail">user email</param>
        /// <returns>list of children</returns>
        public async static Task<List<Child>> GetAccountList(string delegationToken, string userEmail)
        {
            // The check below tests error.success directly and again against this flag, and both
            // pass only when error.success is true. A false flag leaves returnResult at null.
            bool expectedSuccess = true;

            // This stays null unless the reply succeeds, so null stands both for a reply that
            // reported failure and for an exception caught below.
            List<Child> returnResult = null;

            try
            {
                // The service reply is awaited before it is parsed. If the parsed object has no
                // error member, reading error.success below throws, and the catch turns that into
                // a null result.
                AccountHandler ResultHandler = JsonConvert.DeserializeObject<AccountHandler>(await ClientAccountServices.GetAccount(delegationToken, userEmail));
                if (ResultHandler.error.success && ResultHandler.error.success == expectedSuccess)
                {
                    returnResult = ResultHandler.message.children;
                }

            }
            catch (Exception ex)
            {
                // Exceptions from the service call, the parse and the member reads all end here.
                // They are logged and the method still returns normally, with null.
                LogMessage.LogError(ex);
            }
            return returnResult;
        }

        /// <summary>
        /// Gets nodes for a selected acount
        /// </summary>
        /// <param name="delegationToken">token string</param>
        /// <param name="userEmail">user email</param>
        /// <param name="selectedNodeVal">selected node</param>
        /// <returns>list of children</returns>
        public static List<Child> GetSelectedNodebyAccountList(string delegationToken, string userEmail, string selectedNodeVal)
        {
            bool expectedSuccess = true;
            List<Child> returnResult = null;

            try
            {
                // Utility.GetChildrenCount runs first and its count is sent with the request. If
                // it throws, the request is never made and the method returns null.
                long count = Utility.GetChildrenCount(delegationToken, userEmail, selectedNodeVal, true);
                // This call returns its reply synchronously, unlike the one in GetAccountList, so
                // the caller's thread waits for it.
                AccountHandler ResultHandler = JsonConvert.DeserializeObject<AccountHandler>(ClientAccountServices.GetApiSelectedAccount(delegationToken, userEmail, selectedNodeVal, count));
                if (ResultHandler.error.success && ResultHandler.error.success == expectedSuccess)
                {
                    returnResult = ResultHandler.message.children;
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return returnResult;
        }


        /// <summary>
        /// Searches nodes below a selected path
        /// </summary>
        /// <param name="delegationToken">token string</param>
        /// <param name="userEmail">user email</param>
        /// <param name="selectedNodePath">selected node path</param>
        /// <param name="searchString">search string</param>
        /// <returns>list of children</returns>
        public static List<Child> GetSearchStringData(string delegationToken, string userEmail, string selectedNodePath, string searchString)
        {
            bool expectedSuccess = true;
            List<Child> returnResult = null;
            try
            {
                // This follows the same parse-and-check pattern as the other lookups. It returns
                // the child list from a successful reply, and null on a failed reply or any
                // exception.
                AccountHandler ResultHandler = JsonConvert.DeserializeObject<AccountHandler>(ClientAccountServices.GetSearchStringDataApi(delegationToken, userEmail, selectedNodePath, searchString));
                if (ResultHandler.error.success && ResultHandler.error.success == expectedSuccess)
                {
                    returnResult = ResultHandler.message.children;
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return returnResult;
        }

        /// <summary>
        /// Gets nodes for a selected acount
        /// </summary>
        /// <param name="delegationToken">token string</param>
        /// <param name="userEmail">user email</param>
        /// <param name="selectedNodeVal">selected node</param>
        /// <returns>message of the response</returns>
        public static Message GetSelectedNodebyAccountListForStructuredUnstructured(string delegationToken, string userEmail, string selectedNodeVal)
        {
            bool expectedSuccess = true;
            Message returnResult = null;

            try
            {
                // The whole message is returned rather than only its children, so the caller can
                // read its other members. On failure or an exception the result is null.
                AccountHandler ResultHandler = JsonConvert.DeserializeObject<AccountHandler>(ClientAccountServices.GetApiStructuredUnStructuredAccount(delegationToken, userEmail, selectedNodeVal));
                if (ResultHandler.error.success && ResultHandler.error.success == expectedSuccess)
                {
                    returnResult = ResultHandler.message;
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return returnResult;
        }

        /// <summary>
        /// Reads the access list for the selected node. A successful reply gives message.acl.aces,
        /// and a failed reply gives null.
        /// </summary>
        public static List<Ace> GetEmailAccessStatus(string delegationToken, string userEmail, string selectedNode)
        {
            bool expectedSuccess = true;
            List<Ace> returnResult = null;
            try
            {
                AccountHandler ResultHandler = JsonConvert.DeserializeObject<AccountHandler>(ClientAccountServices.GetEmailStatusApi(delegationToken, userEmail, selectedNode));
                if (ResultHandler.error.success && ResultHandler.error.success == expectedSuccess)
                {
                    // If the reply has no acl object, this read throws a NullReferenceException,
                    // which the catch below logs and rethrows.
                    returnResult = ResultHandler.message.acl.aces;
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
                // A bare throw keeps the original stack trace. Callers of this method, unlike
                // callers of its siblings, must therefore handle the exception themselves.
                throw;
            }
            return returnResult;
        }


        /// <summary>
        /// Grants access to an email address
        /// </summary>
        /// <param name="delegationToken">token string</param>
        /// <param name="userEmail">user email</param>
        /// <param name="emailToGrantAccess">email to grant access</param>
        /// <param name="accountName">account name</param>
        /// <returns>"Success" or empty string</returns>
        public static string GrantEmailAccess(string delegationToken, string userEmail, string emailToGrantAccess, string accountName)
        {
            bool expectedSuccess = true;
            // This starts empty and becomes "Success" only on a successful reply, so callers test
            // for that exact string. A failed reply and an exception both leave the empty string.
            string returnResult = string.Empty;

            try
            {
                AccountHandler ResultHandler = JsonConvert.DeserializeObject<AccountHandler>(ClientAccountServices.GrantAcessApi(delegationToken, userEmail, emailToGrantAccess, accountName));
                if (ResultHandler.error.success && ResultHandler.error.success == expectedSuccess)
                {
                    returnResult = "Success";
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return returnResult;
        }


        /// <summary>
        /// Checks the account user group
        /// </summary>
        /// <param name="delegationToken">token string</param>
        /// <param name="userEmail">user email</param>
        /// <param name="emailToGrantAccess">email to grant access</param>
        /// <param name="accountName">account name</param>
        /// <returns>"Success" or empty string</returns>
        public static string CheckAccountUserGroup(string delegationToken, string userEmail, string emailToGrantAccess, string accountName)
        {
            string returnResult = string.Empty;

            try
            {
                AccountHandler ResultHandler = JsonConvert.DeserializeObject<AccountHandler>(ClientAccountServices.CheckAccountUserGroupApi(delegationToken, userEmail, emailToGrantAccess, accountName));
                // Only the success flag is read here and the reply's message is ignored. The
                // single test has the same effect as the double test used in the list lookups.
                if (ResultHandler.error.success)
                {
                    returnResult = "Success";
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return returnResult;
        }


        /// <summary>
        /// Adds a user to the account
        /// </summary>
        /// <param name="delegationToken">token string</param>
        /// <param name="userEmail">user email</param>
        /// <param name="emailToGrantAccess">email to grant access</param>
        /// <param name="accountName">account name</param>
        /// <returns>"Success" or empty string</returns>
        public static string AddUserToAccount(string delegationToken, string userEmail, string emailToGrantAccess, string accountName)
        {
            string returnResult = string.Empty;

            try
            {
                // The outcome follows CheckAccountUserGroup: "Success" when error.success is true,
                // and the empty string on a failed reply or an exception.
                AccountHandler ResultHandler = JsonConvert.DeserializeObject<AccountHandler>(ClientAccountServices.AddUserToAccountApi(delegationToken, userEmail, emailToGrantAccess, accountName));
                if (ResultHandler.error.success)
                {
                    returnResult = "Success";
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return returnResult;
        }

        /// <summary>
        /// Checks the vault user group
        /// </summary>
        /// <param name="delegationToken">token string</param>
        /// <param name="userEmail">user email</param>
        /// <param name="emailToGrantAccess">email to grant access</param>
        /// <param name="accountName">account name</param>
        /// <param name="vaultName">vault name</param>
        /// <returns>"Success" or empty string</returns>
        public static string CheckVaultUserGroup(string delegationToken, string userEmail, string emailToGrantAccess, string accountName, string vaultName)
        {
            string returnResult = string.Empty;

            try
            {
                // The vault name is added to the account-level arguments. The result strings
                // follow the same "Success" or empty pattern.
                AccountHandler ResultHandler = JsonConvert.DeserializeObject<AccountHandler>(ClientAccountServices.CheckVaultUserGroup(delegationToken, userEmail, emailToGrantAccess, accountName, vaultName));
                if (ResultHandler.error.success)
                {
                    returnResult = "Success";
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return returnResult;
        }



        /// <summary>
        /// Adds a user to the vault
        /// </summary>
        /// <param name="delegationToken">token string</param>
        /// <param name="userEmail">user email</param>
        /// <param name="emailToGrantAccess">email to grant access</param>
        /// <param name="accountName">account name</param>
        /// <param name="vaultName">vault name</param>
        /// <returns>"Success" or empty string</returns>
        public static string AddUserToVault(string delegationToken, string userEmail, string emailToGrantAccess, string accountName, string vaultName)
        {
            string returnResult = string.Empty;

            try
            {
                // The same contract as CheckVaultUserGroup applies: only the success flag decides
                // between "Success" and the empty string.
                AccountHandler ResultHandler = JsonConvert.DeserializeObject<AccountHandler>(ClientAccountServices.AddUserToVaultApi(delegationToken, userEmail, emailToGrantAccess, accountName, vaultName));
                if (ResultHandler.error.success)
                {
                    returnResult = "Success";
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return returnResult;
        }


        /// <summary>
        /// Returns message.userExProperties.id from a successful reply, and the empty string when
        /// the reply fails or an exception occurs.
        /// </summary>
        public static string GetUserIdForAccessGranting(string delegationToken, string userEmail, string emailToGrantAccess, string accountName)
        {
            string returnResult = string.Empty;

            try
            {
                AccountHandler ResultHandler = JsonConvert.DeserializeObject<AccountHandler>(ClientAccountServices.GetUserIdForAccessGranting(delegationToken, userEmail, emailToGrantAccess, accountName));
                if (ResultHandler.error.success)
                {
                    // If userExProperties is missing, this read throws before the assignment, so
                    // the catch leaves the empty string in place. An id that is present but null
                    // is returned as null.
                    returnResult = ResultHandler.message.userExProperties.id;
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return returnResult;
        }


        /// <summary>
        /// Grants access to a folder
        /// </summary>
        /// <param name="delegationToken">token string</param>
        /// <param name="userEmail">user email</param>
        /// <param name="emailToGrantAccess">email to grant access</param>
        /// <param name="accountName">account name</param>
        /// <param name="vaultName">vault name</param>
        /// <param name="folderName">folder name</param>
        /// <param name="updateAclModel">access list update</param>
        /// <returns>"Success" or empty string</returns>
        public static string GrantFolderAccess(string delegationToken, string userEmail, string emailToGrantAccess, string accountName, string vaultName, string folderName, UpdateAclModel updateAclModel)
        {
            string returnResult = string.Empty;

            try
            {
                // The ACL model is serialized to JSON here with default Newtonsoft settings. The
                // service receives that text, not the object.
                var jsonString = JsonConvert.SerializeObject(updateAclModel);
                AccountHandler ResultHandler = JsonConvert.DeserializeObject<AccountHandler>(ClientAccountServices.GrantFolderAccess(delegationToken, userEmail, emailToGrantAccess, accountName, vaultName, folderName, jsonString));
                // Only the success flag of the reply is examined, so a successful grant yields
                // "Success" and anything else the empty string.
                if (ResultHandler.error.success)
                {
                    returnResult = "Success";
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return returnResult;
        }
    }
}
