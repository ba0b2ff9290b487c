using System.Collections.Generic;

namespace MeltaTor.BusinessObject.ViewModel.UploadModel
{
    /// <summary>A reply of the upload, description and folder calls.</summary>
    public class CreateFileHandler
    {
        public Error error { get; set; }
        public UploadMessage message { get; set; }
    }

    public class UploadMessage
    {
        public string name { get; set; }
        public string description { get; set; }
        /// <summary>
        /// Unlike Message.children, these are file versions, not tree nodes. Null unless set.
        /// </summary>
        public List<FileVersion> children { get; set; }
        public FileExProperties fileExProperties { get; set; }
    }

    public class FileVersion
    {
        public VersionExProperties versionExProperties { get; set; }
    }

    public class VersionExProperties
    {
        public string uuid { get; set; }
    }

    public class FileExProperties
    {
        /// <summary>
        /// Null unless set, so check before using it.
        /// </summary>
        public string upload_uri { get; set; }
    }
}
