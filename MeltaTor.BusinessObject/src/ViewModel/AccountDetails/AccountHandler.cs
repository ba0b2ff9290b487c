using System.Collections.Generic;

namespace MeltaTor.BusinessObject.ViewModel.AccountDetails
{
    /// <summary>A reply of the vault service's account, node and group calls.</summary>
    public class AccountHandler
    {
        public Error error { get; set; }
        public Message message { get; set; }
    }

    public class Message
    {
        /// <summary>
        /// Stays null unless set, not an empty list.
        /// </summary>
        public List<Child> children { get; set; }
        public Acl acl { get; set; }
        public UserExProperties userExProperties { get; set; }
        public AccountExProperties accountExProperties { get; set; }
        /// <summary>
        /// An unset count reads as 0, the same as an empty folder.
        /// </summary>
        public long folder_count { get; set; }
        public long file_count { get; set; }
    }

    /// <summary>A node of the vault tree.</summary>
    public class Child
    {
        public string name { get; set; }
        public string nodeType { get; set; }
        public string link_uri { get; set; }
        public string dav_uri { get; set; }
        public AccountExProperties accountExProperties { get; set; }
    }

    public class Acl
    {
        public List<Ace> aces { get; set; }
    }

    public class Ace
    {
        public string email { get; set; }
        /// <summary>
        /// Reads as 0 when unset.
        /// </summary>
        public int permissions { get; set; }
    }

    public class UserExProperties
    {
        public string id { get; set; }
    }

    public class AccountExProperties
    {
        /// <summary>
        /// Reads as false when unset.
        /// </summary>
        public bool developer_account { get; set; }
        /// <summary>
        /// Stays null unless set, so check before walking the list.
        /// </summary>
        public List<Feature> features { get; set; }
    }

    public class Feature
    {
        public string key { get; set; }
        /// <summary>
        /// A feature left unset reads as false, not as absent.
        /// </summary>
        public bool value { get; set; }
    }
}
