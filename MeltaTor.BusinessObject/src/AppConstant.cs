using System.IO;

namespace MeltaTor.BusinessObject
{
    public static class AppConstant
    {
        public const string FileNodeType = "FileNodeType";
        public const string VaultNodeType = "VaultNodeType";
        public const string FolderNodeType = "FolderNodeType";
        public const string ContainerNodeType = "ContainerNodeType";

        /// <summary>The node types that can take uploads and new folders.</summary>
        public static readonly string[] FolderNodeTypes = { VaultNodeType, FolderNodeType };

        /// <summary>Reply and forward prefixes, removed from a subject before it names a file.</summary>
        public static readonly string[] RepliedEmailSuffix = { "RE: ", "Re: ", "FW: ", "Fw: ", "FWD: ", "Fwd: " };

        /// <summary>The local folder where mails and attachments are saved before they are uploaded.</summary>
        public static readonly string emailFileSavingLocation = Path.Combine(Path.GetTempPath(), "BelnoRen", "EmailCapture");

        public const int zeroAppconstant = 0;
        public const int oneAppConstant = 1;
    }
}
