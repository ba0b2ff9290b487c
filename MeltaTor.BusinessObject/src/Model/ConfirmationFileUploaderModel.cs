namespace MeltaTor.BusinessObject.Model
{
    /// <summary>One file of an edited upload: its local path and the name, description and overwrite choice.</summary>
    public class ConfirmationFileUploaderModel
    {
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string Description { get; set; }
        public bool OverWriteStatus { get; set; }
        public bool isUploaded { get; set; }
    }
}
