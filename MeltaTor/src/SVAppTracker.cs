/*
 * Holds app-tracking settings: a process-wide privacy mode, which every new config resets to Off,
 * and an edition label computed from the version string and registry flags. Registry reads go
 * through GetValue, which returns the given default whenever the read fails.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;
using MeltaTor.BusinessObject.Logging;

namespace MeltaTor;

public class SVAppTrackerConfig
{
   private string _edition;

   public enum PrivacyMode
   {
      DisableTracking = -1, Off = 0, Low = 1, High = 2
   }

   /// <summary>
   /// Static, so it is shared by all instances and the last constructor or SetPrivacyMode call
   /// wins.
   /// </summary>
   internal static PrivacyMode _mode = PrivacyMode.DisableTracking;

   public SVAppTrackerConfig(string callHomeUrl, string appId, string version, bool multiSession)
   {
      _mode = PrivacyMode.Off;
   }
   public void SetFilePath(string path) { }

   public static void SetPrivacyMode(PrivacyMode mode)
   {
      _mode = mode;
   }
   
   private string GetEdition(string version)
   {
      if (_edition == null)
      {
         _edition = "Normal";

         // Checks run in priority order and the result is cached per instance, so "8888.0.0.0"
         // yields Development whatever the registry holds.
         if(version == "8888.0.0.0")
            _edition = "Development";
         else if(GetValue("BelnoRen-Eng", "Testing", 0) == 1)
            _edition = "Testing";
         else if (GetValue("BelnoRen", "DisableUpdates", 0) == 1)
            _edition = "Hosted";
      }

      Trace.WriteLine(" -> AppTracking Edition: " + _edition);

      return _edition;
   }

   private static int GetValue(string key, string value, int dflt)
   {
      var retval = dflt;
      try
      {
         using var master = Registry.LocalMachine.OpenSubKey("Software");
         try
         {
            using var svKey = master?.OpenSubKey(key);
            // When the subkey is absent, the null result fails the int cast; the catch logs it and
            // dflt is kept.
            retval = (int)svKey?.GetValue(value, dflt)!;
         }
         catch (Exception ex)
         {
            LogMessage.LogError(ex);
         }
      }
      catch (Exception ex)
      {
         LogMessage.LogError(ex);
      }

      return retval;
   }
}

public class SVAppTracker
{
   public SVAppTracker()
   {
   }
}
