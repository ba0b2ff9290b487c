using System.Collections.Generic;

namespace MeltaTor.BusinessObject.Model.SyncDTO
{
    /// <summary>Sync rules by address: mails from (Inbox) or to (Sent Items) EmailFrom go to svSyncingPath.</summary>
    public class DTOMailSync
    {
        public List<MailItemDetail> MailItems { get; set; }
    }

    public class MailItemDetail
    {
        public string EmailFrom { get; set; }
        public string svSyncingPath { get; set; }
        public string EmailSubject { get; set; }
        public string EmailDateTime { get; set; }
    }

    /// <summary>Sync rules by conversation: its mails go to svSyncingPath.</summary>
    public class DTOMailSyncConversation
    {
        public List<ConversationMailItemDetail> MailItems { get; set; }
    }

    public class ConversationMailItemDetail
    {
        public string ConversationId { get; set; }
        public string svSyncingPath { get; set; }
        public string InboxConversationSyncDateTime { get; set; }
        public string SentConversationSyncDateTime { get; set; }
    }
}
