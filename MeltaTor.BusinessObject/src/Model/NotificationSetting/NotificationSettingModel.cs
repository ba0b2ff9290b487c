using System.Collections.Generic;

namespace MeltaTor.BusinessObject.Model.NotificationSetting
{
    /// <summary>The remembered answers to a name clash, per sender or recipients and Outlook folder.</summary>
    public class NotificationSettingModel
    {
        public List<NotificationSettingField> notificaionSettingFields { get; set; } = new List<NotificationSettingField>();
    }

    public class NotificationSettingField
    {
        /// <summary>The sender (Inbox), or every To address followed by ';' (Sent Items).</summary>
        public string EmailId { get; set; }
        public string OutlookFolderName { get; set; }
        /// <summary>The replace mode to upload with: 1 replaces, 2 keeps both.</summary>
        public int FileReplaceStatus { get; set; }
    }
}
