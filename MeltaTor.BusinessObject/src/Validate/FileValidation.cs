using System.Linq;

namespace MeltaTor.BusinessObject.Validate
{
    public static class FileValidation
    {
        /// <summary>The characters Windows forbids in file names.</summary>
        private static readonly char[] InvalidChars = "\\/:*?\"<>|".ToCharArray();

        /// <summary>Replaces each character a file name can't hold with '_'; null gives an empty name.</summary>
        public static string ReplaceInvalidChars(string name) =>
            new string((name ?? string.Empty).Select(c => InvalidChars.Contains(c) || char.IsControl(c) ? '_' : c).ToArray());
    }
}
