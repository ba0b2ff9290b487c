/*
 * Upload user settings, with static constants giving the current settings format version for
 * comparison against stored values.
 */
namespace MeltaTor;

public class SVUploadUserSettings
{
   public static readonly int SettingsMajorVersion = 1;
   public static readonly int SettingsMinorVersion = 0;

   public int MajorVersion { get; set; }
   public int MinorVersion { get; set; }

   public bool OverWriteExistingFiles { get; set; }

   public string ReadMailButtonText { get; set; }
}
