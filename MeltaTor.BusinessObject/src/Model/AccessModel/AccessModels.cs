using Outlook = Microsoft.Office.Interop.Outlook;

namespace MeltaTor.BusinessObject.Model.AccessModel
{
    /// <summary>What AppManager.GetAccessStatus checks: the linked node and the mail whose recipients need access.</summary>
    public class GetAccessMethodParameters
    {
        public string NodeType { get; set; }
        public string selectedNodeAccountName { get; set; }
        public string selectedNodeVault { get; set; }
        public string selectedNodeFullPath { get; set; }
        public string selectedNodeParentFolder { get; set; }
        public int permissionType { get; set; }
        public Outlook.MailItem mailToAddLink { get; set; }
        public string delegationToken { get; set; }
        public string userEmail { get; set; }
    }

    public class EmailAccessStatus
    {
        public string EmailAddress { get; set; }
        public string DisplayName { get; set; }
        public bool IsAccess { get; set; }
    }

    /// <summary>The body of a folder access update: the user's id and the permission to give.</summary>
    public class UpdateAclModel
    {
        public string user_id { get; set; }
        public int permissions { get; set; }
    }
}
