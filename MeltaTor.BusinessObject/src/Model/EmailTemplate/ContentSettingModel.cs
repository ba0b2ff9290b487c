namespace MeltaTor.BusinessObject.Model.EmailTemplate
{
    /// <summary>The look of inserted links, the ribbons' button choice and the tip's "don't show again".</summary>
    public class ContentSettingModel
    {
        public string BackGroundColorCode { get; set; }
        public string FontColor { get; set; }
        public string Font { get; set; }
        public bool IsOverWrite { get; set; }
        public string MailExplorerSetting { get; set; }
        public string ReadMailButtonSetting { get; set; }
        public bool IsBelnoRenChecked { get; set; }
    }
}
