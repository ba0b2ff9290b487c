/*
 * Builds file paths under the per-user roaming application-data folder for settings, sync records,
 * PIN, log and tracker files, and reads and writes XML through XmlSerializer. Two static fields,
 * the current subdirectory and the user email, are shared by every path builder. Each public
 * method sets the subdirectory first, and the suffix properties read it to choose between a fixed
 * per-kind name and one built from the email. Sync records pass from SaveSettings into two helpers
 * that encrypt selected item fields, then either append items to the file's MailItems element or
 * rewrite the whole file. The two removal methods read a record file, drop matching items, decrypt
 * the rest and hand them back to SaveSettings in overwrite mode, which encrypts them again.
 */
using MeltaTor.BusinessObject.Manager.EncryptionDecryption;
using MeltaTor.BusinessObject.Model.SyncDTO;
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace MeltaTor
{
    /// <summary>
    /// User settings manager for clients.
    /// </summary>
    public static class UserSettings
    {
        /// <summary>
        /// Shared by every path property. Each public method assigns it before building a path, so
        /// a direct call to GetConfigFilePath uses whatever directory the previous call left here.
        /// It starts at the app settings directory.
        /// </summary>
        private static string currentSettingsDirectory = AppSettingsDirectory;
        /// <summary>
        /// Read only by the suffix properties, and only when the current directory is not the app
        /// settings directory. GetPINFilePath and DeletePINFile set it.
        /// </summary>
        private static string userEmail = "";

        /// <summary>
        /// All four directories are relative to the application-data folder. The suffix properties
        /// compare the current directory against this exact string, so the PIN, log and tracker
        /// directories nested below it count as different.
        /// </summary>
        private const string AppSettingsDirectory = @"BelnoRen\LorriLix\EmailCapture";
        private const string PINFilesDirectory = @"BelnoRen\LorriLix\EmailCapture\PINs";
        private const string LogFileDirectory = @"BelnoRen\LorriLix\EmailCapture\Logs";
        private const string TrackerFileDirectory = @"BelnoRen\LorriLix\EmailCapture\TrackerBird";

        /// <summary>
        /// Must stay in step with the "_Log" in PruneLogFiles' search pattern, or pruning finds
        /// none of the files that GetLogFilePath names.
        /// </summary>
        private const string LogFileTrailingName = @"_Log";
        /// <summary>
        /// PruneLogFiles deletes the oldest matching files beyond this count.
        /// </summary>
        private const int MaxLogfilesToKeep = 10;

        /// <summary>
        /// Returns settings directory and filename with full, absolute 
        /// path for the current user.
        /// </summary>
        private static string SettingsDirectoryFullPath
        {
            // Joins with a literal backslash, so the path uses Windows separators. The result
            // changes whenever currentSettingsDirectory is reassigned.
            get
            {
                return System.Environment.GetFolderPath(
                           Environment.SpecialFolder.ApplicationData) +
                       @"\" + currentSettingsDirectory;
            }
        }

        /// <summary>
        /// Returns user's settings file name with suffix.
        /// </summary>
        private static string SettingsFileSuffix
        {
            get
            {
                // Only the app settings directory gets a per-kind name. In the PIN, log or tracker
                // directories every suffix property returns the same email-based name, so all file
                // kinds map to one file there.
                if (currentSettingsDirectory.Equals(AppSettingsDirectory))
                {
                    return "_" + "Settings" + ".xml";
                }
                else
                {
                    // Replacing '@' keeps it out of the file name: for user@host the suffix
                    // becomes "_userAThost.xml".
                    string usersEmail = userEmail.Replace("@", "AT");
                    return "_" + usersEmail + ".xml";
                }
            }
        }

        /// <summary>
        /// Returns user's Preview Email Content Setting file name with suffix.
        /// </summary>
        private static string ContentSettingFileSuffix
        {
            get
            {
                if (currentSettingsDirectory.Equals(AppSettingsDirectory))
                {
                    return "_" + "ContentSetting" + ".xml";
                }
                else
                {
                    string usersEmail = userEmail.Replace("@", "AT");
                    return "_" + usersEmail + ".xml";
                }
            }
        }

        /// <summary>
        /// Returns user's Notification Setting file name with suffix.
        /// </summary>
        private static string NotificationSettingFileSuffix
        {
            get
            {
                if (currentSettingsDirectory.Equals(AppSettingsDirectory))
                {
                    return "_" + "NotificationSetting" + ".xml";
                }
                else
                {
                    string usersEmail = userEmail.Replace("@", "AT");
                    return "_" + usersEmail + ".xml";
                }
            }
        }

        /// <summary>
        /// Returns users' inbox sync settings file name with suffix.
        /// </summary>
        private static string InboxSyncFileSuffix
        {
            get
            {
                if (currentSettingsDirectory.Equals(AppSettingsDirectory))
                {
                    return "_" + "InboxSyncing" + ".xml";
                }
                else
                {
                    string usersEmail = userEmail.Replace("@", "AT");
                    return "_" + usersEmail + ".xml";
                }
            }
        }

        /// <summary>
        /// Returns users' Conversation sync settings file name with suffix.
        /// </summary>
        private static string ConversationSyncFileSuffix
        {
            get
            {
                // Same shape as the other suffix properties, written as one literal. In the app
                // directory the conversation file ends in "_ConversationSyncing.xml".
                if (currentSettingsDirectory.Equals(AppSettingsDirectory))
                {
                    return "_ConversationSyncing.xml";
                }
                else
                {
                    string usersEmail = userEmail.Replace("@", "AT");
                    return "_" + usersEmail + ".xml";
                }
            }
        }

        /// <summary>
        /// Returns settings file name for sentbox sync settings with suffix.
        /// </summary>
        private static string SentboxSyncFileSuffix
        {
            get
            {
                if (currentSettingsDirectory.Equals(AppSettingsDirectory))
                {
                    return "_" + "SentboxSyncing" + ".xml";
                }
                else
                {
                    string usersEmail = userEmail.Replace("@", "AT");
                    return "_" + usersEmail + ".xml";
                }
            }
        }

        /// <summary>
        /// Returns settings file name for sync-timings settings with suffix.
        /// </summary>
        private static string SynTimingsFileSuffix
        {
            get
            {
                if (currentSettingsDirectory.Equals(AppSettingsDirectory))
                {
                    return "_" + "SyncTimings" + ".xml";
                }
                else
                {
                    string usersEmail = userEmail.Replace("@", "AT");
                    return "_" + usersEmail + ".xml";
                }
            }
        }

        /// <summary>
        /// Returns settings file name for Outllook set up settings with suffix.
        /// </summary>
        private static string OutlookSetupFileSuffix
        {
            get
            {
                if (currentSettingsDirectory.Equals(AppSettingsDirectory))
                {
                    return "_" + "OutlookSetup" + ".xml";
                }
                else
                {
                    string usersEmail = userEmail.Replace("@", "AT");
                    return "_" + usersEmail + ".xml";
                }
            }
        }


        /// <summary>
        /// Returns user's log file name with suffix.
        /// </summary>
        private static string LogFileSuffix
        {
            get
            {
                // DateTime.Now is read each time the property is read, so every call gives a new
                // name. Colons are replaced because Windows file names cannot contain them, and
                // '/' gets the same treatment. A time of 09:05:30 becomes "09-05-30". The
                // year-first, zero-padded stamp makes names sort in time order.
                return string.Format(LogFileTrailingName + 
                                     ".{0:yyyy-MM-dd HH:mm:ss}.txt",
                                     DateTime.Now).
                                     Replace(':', '-').
                                     Replace('/', '-');
            }
        }

        #region Public "Getter" methods

        /// <summary>
        /// Returns the path to the config file, should include the client ID in name
        /// </summary>
        public static string GetConfigFilePath(string appName, string fileSourceName)
        {
            // In the app directory, appName "App" with "InboxSync" gives
            // ...\EmailCapture\App_InboxSyncing.xml.
            string configPath = string.Empty;
            switch (fileSourceName)
            {
                case "Setting":
                    configPath = SettingsDirectoryFullPath
                        + @"\" + appName + SettingsFileSuffix;
                    break;
                case "InboxSync":
                    configPath = SettingsDirectoryFullPath
                        + @"\" + appName + InboxSyncFileSuffix;
                    break;
                case "ConversationSync":
                    configPath = SettingsDirectoryFullPath
                        + @"\" + appName + ConversationSyncFileSuffix;
                    break;
                case "SentboxSync":
                    configPath = SettingsDirectoryFullPath
                        + @"\" + appName + SentboxSyncFileSuffix;
                    break;
                case "MailBoxSyncingTiming":
                    configPath = SettingsDirectoryFullPath
                        + @"\" + appName + SynTimingsFileSuffix;
                    break;
                case "OutlookSetup":
                    configPath = SettingsDirectoryFullPath
                        + @"\" + appName + OutlookSetupFileSuffix;
                    break;
                case "ContentSetting":
                    configPath = SettingsDirectoryFullPath
                        + @"\" + appName + ContentSettingFileSuffix;
                    break;
                case "NotificationSetting":
                    configPath = SettingsDirectoryFullPath
                        + @"\" + appName + NotificationSettingFileSuffix;
                    break;
                // Unrecognised source names fall through to the same file as "Setting".
                default:
                    configPath = SettingsDirectoryFullPath
                        + @"\" + appName + SettingsFileSuffix;
                    break;

            }

            // Existence is not checked and no directory is created here. SaveSettings and the log
            // and tracker getters create directories themselves.
            return configPath;
        }

        /// <summary>
        /// Returns a directory, not a file path. It leaves currentSettingsDirectory pointing at the
        /// tracker subfolder for appName, so later direct GetConfigFilePath calls build email-based
        /// names there until another method resets it.
        /// </summary>
        public static string GetTrackerFilePath(string appName)
        {
            // Switches to the tracker file directory and creates it if necessary.
            currentSettingsDirectory = TrackerFileDirectory + @"\" + appName;
            try
            {
                // CreateDirectory does nothing when the directory exists and creates any missing
                // parents. A failure is only traced, so the returned path may not exist.
                Directory.CreateDirectory(SettingsDirectoryFullPath);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(
                    @"UserSettings :: Could not create Tracker file directory. Error: " + ex);
            }
            System.Diagnostics.Trace.WriteLine(
                @"UserSettings :: Tracker File Path: " + SettingsDirectoryFullPath);

            return SettingsDirectoryFullPath;
        }

        /// <summary>
        /// Purges older log files if the app has too many.
        /// Should be called only once when startup.
        /// </summary>
        public static void PruneLogFiles(string appName)
        {
            System.Diagnostics.Trace.WriteLine(@"UserSettings :: PruneLogFiles()");

            // Make sure we are dealing with log files
            System.Diagnostics.Trace.WriteLine(@" -> Max log files to keep: " + 
                                               MaxLogfilesToKeep);
            // Must be set before SettingsDirectoryFullPath is read below. If the log directory was
            // never created, GetFiles throws DirectoryNotFoundException, which the catch only
            // traces.
            currentSettingsDirectory = LogFileDirectory;

            // Get all log file names that start with our app name.
            string matchCriteria = appName + @"_Log*.*";
            System.Diagnostics.Trace.WriteLine(@" -> Logfile starts with: " +
                                               matchCriteria);

            try
            {
                // The pattern is matched against names in that directory only, not in
                // subdirectories.
                string[] files = Directory.GetFiles(SettingsDirectoryFullPath, matchCriteria);
                System.Diagnostics.Trace.WriteLine(@" -> " + files.Length + " " + appName + 
                                                   @" log files found.");

                // If more exist than should be retained, prune.
                if (MaxLogfilesToKeep < files.Length)
                {
                    // String sort will find the oldest date and pull it to the top
                    Array.Sort(files);
                    // With 13 files and 10 kept, the excess is 3. The loop deletes the first three
                    // names after sorting, and it stops when the counter drops to 0.
                    int excessFileCount = files.Length - MaxLogfilesToKeep;
                    foreach (string fileToDelete in files)
                    {
                        System.Diagnostics.Trace.WriteLine(@" -> Deleting File: " + fileToDelete);
                        // A failing delete jumps to the catch and ends pruning, so any remaining
                        // excess files stay.
                        File.Delete(fileToDelete);

                        // Stop when we deleted the excess files for which we were looking
                        if (--excessFileCount < 1)
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(@" -> Exception getting log files: " + ex);
            }
        }

        /// <summary>
        /// Returns the path to the log file, should include the client ID in name
        /// </summary>
        public static string GetLogFilePath(string appName)
        {
            // Switches to the log file directory and creates it if necessary.
            currentSettingsDirectory = LogFileDirectory;
            try
            {
                // As with the tracker directory, a failure here is only traced, and the path below
                // is still returned.
                Directory.CreateDirectory(SettingsDirectoryFullPath);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(
                    @"UserSettings :: Could not create log file directory. Error: " + ex);
            }

            // We want the date the log file started, so create the filename here and be done with it
            // Windows doesn't have a reliable "file creation date" property, so we need to encode
            // the create date into the filename.
            // Log files should look like: AppName_Log.2015-11-05 16-01-00.txt
            string logfilePath = SettingsDirectoryFullPath + @"\" + appName + LogFileSuffix;
            // The returned name carries this call's timestamp, so callers must keep it rather than
            // call again for the same log.
            System.Diagnostics.Trace.WriteLine(@"UserSettings :: Logfile Path: " + logfilePath);
            return logfilePath;
        }

        /// <summary>
        /// Returns the path to the PIN file. It may or may 
        /// not exist.
        /// </summary>
        /// <param name="clientId">Passed as a param for future flexibility.</param>
        /// <param name="userEmail">Authentication token (PIN) filename is based on user.</param>
        /// <returns></returns>
        public static string GetPINFilePath(string clientId, string userEmail)
        {
            System.Diagnostics.Trace.WriteLine(@"UserSettings :: GetPINFilePath()");
            currentSettingsDirectory = PINFilesDirectory;  // Switch path to PIN files location
            // The parameter shadows the static field, so the field is reached through the class
            // name.
            UserSettings.userEmail = userEmail;  // Sets this class's user name property
            // Because the directory is now the PIN directory, "Setting" yields clientId + "_" +
            // email with '@' as "AT" + ".xml", not "_Settings.xml".
            return GetConfigFilePath(clientId, @"Setting");  // Return a file name for the PIN file
        }
        #endregion

        #region Static methods

        /// <summary>
        /// Gets user's settings.
        /// </summary>
        /// <param name="appName">Application name.</param>
        /// <param name="userSettingsType">User settings Type.</param>
        /// <returns>Object of user settings.</returns>
        public static object GetUserSettings(string appName, Type userSettingsType, string fileName)
        {
            System.Diagnostics.Trace.WriteLine(@"UserSettings :: Getting User Settings");
            // Reset because a PIN, log or tracker call may have redirected the shared directory.
            // Without this, the fixed per-kind names would not be used.
            currentSettingsDirectory = AppSettingsDirectory;
            // Returns null when the file does not exist. The caller casts the result to
            // userSettingsType.
            return GetSettings(appName, userSettingsType, fileName);
        }

        /// <summary>
        /// Saves application settings for given user.
        /// </summary>
        /// <param name="appName">Application name.</param>
        /// <param name="userSettings">User settings.</param>
        public static void SaveUserSettings(string appName, object userSettings, string fileName)
        {
            System.Diagnostics.Trace.WriteLine(@"UserSettings :: Saving User Settings...");
            currentSettingsDirectory = AppSettingsDirectory;
            // Errors while writing are traced and swallowed inside SaveSettings. Errors before its
            // try block reach the caller, such as a null userSettings or a failing
            // CreateDirectory.
            SaveSettings(appName, userSettings, fileName);
        }

        public static void DeletePINFile(string appName, string usersEmail, string fileSourceName)
        {
            System.Diagnostics.Trace.WriteLine(@"UserSettings :: Deleting User's PIN file...");
            currentSettingsDirectory = PINFilesDirectory;
            userEmail = usersEmail;
            // In the PIN directory every suffix gives the same email-based name, so any
            // fileSourceName deletes the same file. File.Delete does not throw when the file is
            // absent, but it does throw when the directory is missing.
            File.Delete(GetConfigFilePath(appName, fileSourceName));
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Gets user's settings from file.
        /// </summary>
        /// <param name="appName">Application name</param>
        /// <param name="userSettingsType">User settings Type.</param>
        /// <returns>User settings object, in null.</returns>
        private static object GetSettings(string appName, Type userSettingsType, string fileSourceName)
        {
            // Built before the try, so a type XmlSerializer cannot handle throws to the caller
            // without a trace.
            XmlSerializer xs = new XmlSerializer(userSettingsType);
            string fileName = GetConfigFilePath(appName, fileSourceName);
            try
            {
                if (!File.Exists(fileName))
                {
                    // A missing file yields null rather than an exception, so callers can tell "no
                    // settings yet" apart from a read error, which is rethrown.
                    return null;
                }

                using (StreamReader sr = new StreamReader(fileName))
                {
                    return xs.Deserialize(sr);
                }
            }
            catch (Exception ex)
            {
                // A FileNotFoundException can still arrive if the file disappears between the
                // existence check and the open.
                if (ex is FileNotFoundException)
                    System.Diagnostics.Trace.WriteLine(@" -> UserSettings.GetSettings() File Not Found: " + fileName);
                else if (ex is DirectoryNotFoundException)
                    System.Diagnostics.Trace.WriteLine(@" -> UserSettings.GetSettings() Directory Not Found: " + SettingsDirectoryFullPath);
                else
                    System.Diagnostics.Trace.WriteLine(@" -> UserSettings.GetSettings() Exception reading " + fileName + @": " + ex);
                // A bare throw rethrows with the original stack trace after tracing.
                throw;
            }
        }

        /// <summary>
        /// Saves (serializes) application settings. 
        /// For a given user.
        /// </summary>
        /// <param name="appName">Application name.</param>
        /// <param name="userSettings">User settings.</param>
        private static void SaveSettings(string appName, object userSettings, string fileSourceName, int executionType = 0)
        {
            // Relies on currentSettingsDirectory having been set by the caller, as each public
            // method here does.
            Directory.CreateDirectory(SettingsDirectoryFullPath);

            // A null userSettings throws on GetType here, before the try, so the caller sees it.
            XmlSerializer xs = new XmlSerializer(userSettings.GetType());
            string fileName = GetConfigFilePath(appName, fileSourceName);

            try
            {
                // The kinds listed before ConversationSync overwrite the file with the whole
                // object. "ConversationSync" and every other name, including "InboxSync" and
                // "SentboxSync", go to the append helpers. The 'as' casts yield null for any other
                // type, and the exception that follows is traced by the catch below.
                switch (fileSourceName)
                {
                    case "Setting":
                        using (StreamWriter sw = new StreamWriter(fileName))
                        {
                            xs.Serialize(sw, userSettings);
                        }
                        break;
                    case "MailBoxSyncingTiming":
                        using (StreamWriter sw = new StreamWriter(fileName))
                        {
                            xs.Serialize(sw, userSettings);
                        }
                        break;
                    case "OutlookSetup":
                        using (StreamWriter sw = new StreamWriter(fileName))
                        {
                            xs.Serialize(sw, userSettings);
                        }
                        break;
                    case "ContentSetting":
                        using (StreamWriter sw = new StreamWriter(fileName))
                        {
                            xs.Serialize(sw, userSettings);
                        }
                        break;
                    case "NotificationSetting":
                        using (StreamWriter sw = new StreamWriter(fileName))
                        {
                            xs.Serialize(sw, userSettings);
                        }
                        break;
                    case "ConversationSync":
                        AppendXMLForConversation(fileName, userSettings as DTOMailSyncConversation, executionType);
                        break;
                    default:
                        // executionType is 0 when reached from SaveUserSettings and 1 when reached
                        // from the remove methods.
                        AppendXML(fileName, userSettings as DTOMailSync, executionType);
                        break;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(@"UserSettings.SaveSettings() Exception saving " + fileName + @": " + ex);
            }
        }

        /// <summary>
        /// Mode 0 appends the items to an existing file, or writes the whole object when the file
        /// is missing. Mode 1 overwrites the file with the whole object. Any other value writes
        /// nothing. Every branch encrypts the items' fields in place, so the caller's objects hold
        /// encrypted text afterwards.
        /// </summary>
        private static void AppendXMLForConversation(string xmlPath, DTOMailSyncConversation userSetting, int executionType = 0)
        {
            XmlSerializer xs = new XmlSerializer(userSetting.GetType());
            switch (executionType)
            {
                case 0:
                    if (File.Exists(xmlPath))
                    {
                        // Items are serialized one at a time, so the serializer must use the
                        // element type. Reading MailItems[0] requires at least one item; an empty
                        // list throws ArgumentOutOfRangeException, which SaveSettings' catch
                        // traces.
                        xs = new XmlSerializer(userSetting.MailItems[0].GetType());
                        XmlDocument xdoc = new XmlDocument();
                        // Read as a file, not as a URL: a URL would turn the path's backslashes into
                        // slashes on a system whose separator is '/'.
                        xdoc.LoadXml(File.ReadAllText(xmlPath));
                        // New items go under the first element named MailItems. A file without one
                        // gives null here, and CreateNavigator then throws.
                        XmlNode nod = xdoc.GetElementsByTagName("MailItems")[0];
                        XPathNavigator nav = nod.CreateNavigator();
                        // An empty namespace set stops each appended element from carrying its own
                        // xmlns declarations.
                        XmlSerializerNamespaces ns = new
                            XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });

                        //Encrypting Data.
                        foreach (ConversationMailItemDetail item in userSetting.MailItems)
                        {
                            item.svSyncingPath = Cryptography.EncryptText(item.svSyncingPath);
                            item.ConversationId = Cryptography.EncryptText(item.ConversationId);
                            item.InboxConversationSyncDateTime = Cryptography.EncryptText(item.InboxConversationSyncDateTime);
                            item.SentConversationSyncDateTime = Cryptography.EncryptText(item.SentConversationSyncDateTime);

                            // AppendChild returns a writer whose output becomes the new last child
                            // of MailItems. The content is inserted when the writer closes, which
                            // must happen before the document is saved.
                            using (XmlWriter writer = nav.AppendChild())
                            {
                                writer.WriteWhitespace("");
                                xs.Serialize(writer, item, ns);
                                writer.Close();
                            }
                        }
                        // The file on disk changes only here, after all items are appended. An
                        // exception partway leaves the file as it was, though the caller's items
                        // are already encrypted.
                        xdoc.Save(xmlPath);
                    }
                    else
                    {
                        //Encrypting Data.
                        foreach (ConversationMailItemDetail item in userSetting.MailItems)
                        {
                            item.ConversationId = Cryptography.EncryptText(item.ConversationId);
                            item.svSyncingPath = Cryptography.EncryptText(item.svSyncingPath);
                            item.InboxConversationSyncDateTime = Cryptography.EncryptText(item.InboxConversationSyncDateTime);
                            item.SentConversationSyncDateTime = Cryptography.EncryptText(item.SentConversationSyncDateTime);
                        }
                        // A new file gets the whole object with its root, so the next mode-0 call
                        // finds a MailItems element to append to.
                        using (StreamWriter sw = new StreamWriter(xmlPath))
                        {
                            xs.Serialize(sw, userSetting);
                        }
                    }
                    break;
                // Replaces the whole file, so entries in the file but not in userSetting are
                // dropped. The remove methods rely on this to delete entries.
                case 1:
                    //Encrypting Data before update.
                    foreach (ConversationMailItemDetail item in userSetting.MailItems)
                    {
                        item.ConversationId = Cryptography.EncryptText(item.ConversationId);
                        item.svSyncingPath = Cryptography.EncryptText(item.svSyncingPath);
                        item.InboxConversationSyncDateTime = Cryptography.EncryptText(item.InboxConversationSyncDateTime);
                        item.SentConversationSyncDateTime = Cryptography.EncryptText(item.SentConversationSyncDateTime);
                    }
                    using (StreamWriter sw = new StreamWriter(xmlPath))
                    {
                        xs.Serialize(sw, userSetting);
                    }
                    break;
            }
        }

        /// <summary>
        /// Same flow as AppendXMLForConversation, for DTOMailSync records. It encrypts EmailFrom,
        /// svSyncingPath, EmailSubject and EmailDateTime.
        /// </summary>
        private static void AppendXML(string xmlPath, DTOMailSync userSetting, int executionType = 0)
        {
            XmlSerializer xs = new XmlSerializer(userSetting.GetType());
            switch (executionType)
            {
                case 0:
                    if (File.Exists(xmlPath))
                    {
                        // Needs at least one item, as in the conversation helper, and the existing
                        // file must contain a MailItems element.
                        xs = new XmlSerializer(userSetting.MailItems[0].GetType());
                        XmlDocument xdoc = new XmlDocument();
                        xdoc.LoadXml(File.ReadAllText(xmlPath));
                        XmlNode nod = xdoc.GetElementsByTagName("MailItems")[0];
                        XPathNavigator nav = nod.CreateNavigator();
                        XmlSerializerNamespaces ns = new
                            XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });

                        //Encrypting Data.
                        foreach (MailItemDetail item in userSetting.MailItems)
                        {
                            // Only these four fields are encrypted before serializing; other
                            // fields of the item are written as they are.
                            item.EmailFrom = Cryptography.EncryptText(item.EmailFrom);
                            item.svSyncingPath = Cryptography.EncryptText(item.svSyncingPath);
                            item.EmailSubject = Cryptography.EncryptText(item.EmailSubject);
                            item.EmailDateTime = Cryptography.EncryptText(item.EmailDateTime);

                            using (XmlWriter writer = nav.AppendChild())
                            {
                                writer.WriteWhitespace("");
                                xs.Serialize(writer, item, ns);
                                writer.Close();
                            }
                        }
                        xdoc.Save(xmlPath);
                    }
                    else
                    {
                        //Encrypting Data.
                        foreach (MailItemDetail item in userSetting.MailItems)
                        {
                            item.EmailFrom = Cryptography.EncryptText(item.EmailFrom);
                            item.svSyncingPath = Cryptography.EncryptText(item.svSyncingPath);
                            item.EmailSubject = Cryptography.EncryptText(item.EmailSubject);
                            item.EmailDateTime = Cryptography.EncryptText(item.EmailDateTime);
                        }
                        using (StreamWriter sw = new StreamWriter(xmlPath))
                        {
                            xs.Serialize(sw, userSetting);
                        }
                    }
                    break;
                // Used by RemoveFromXml with the remaining, already decrypted items, which are
                // encrypted here once more.
                case 1:
                    //Encrypting Data before update.
                    foreach (MailItemDetail item in userSetting.MailItems)
                    {
                        item.EmailFrom = Cryptography.EncryptText(item.EmailFrom);
                        item.svSyncingPath = Cryptography.EncryptText(item.svSyncingPath);
                        item.EmailSubject = Cryptography.EncryptText(item.EmailSubject);
                        item.EmailDateTime = Cryptography.EncryptText(item.EmailDateTime);
                    }
                    using (StreamWriter sw = new StreamWriter(xmlPath))
                    {
                        xs.Serialize(sw, userSetting);
                    }
                    break;
            }
        }

        /// <summary>
        /// Stored EmailFrom values are compared with the encrypted argument, without decrypting
        /// them first. An item matches only when EncryptText returns the same text for the same
        /// input.
        /// </summary>
        public static void RemoveFromXml(string emailToRemove, string fileSourceName)
        {
            // The app name is fixed here, so this only reaches files saved under "BelnoRen_Outlook".
            // The directory is reset first, which a prior log, PIN or tracker call may have redirected.
            currentSettingsDirectory = AppSettingsDirectory;
            string fileName = GetConfigFilePath("BelnoRen_Outlook", fileSourceName);
            DTOMailSync dTOMailSync = null;
            // When the file does not exist, nothing is read or written.
            if (File.Exists(fileName))
            {
                XmlSerializer xs = new XmlSerializer(typeof(DTOMailSync));
                using (StreamReader sr = new StreamReader(fileName))
                {
                    dTOMailSync = xs.Deserialize(sr) as DTOMailSync;
                    // RemoveAll removes every matching item, not just the first one.
                    dTOMailSync.MailItems.RemoveAll(itemToRemove => itemToRemove.EmailFrom == Cryptography.EncryptText(emailToRemove));
                    //Decrypting data.
                    foreach (var item in dTOMailSync.MailItems)
                    {
                        // Decrypting is needed because SaveSettings in mode 1 encrypts every item
                        // again. Skipping this step would store doubly encrypted values.
                        item.EmailFrom = Cryptography.DecryptText(item.EmailFrom);
                        item.EmailSubject = Cryptography.DecryptText(item.EmailSubject);
                        item.svSyncingPath = Cryptography.DecryptText(item.svSyncingPath);
                        item.EmailDateTime = Cryptography.DecryptText(item.EmailDateTime);
                    }
                }
                // Runs after the using block, so the reader has released the file before it is
                // overwritten. Mode 1 rewrites the file with only the remaining items.
                SaveSettings("BelnoRen_Outlook", dTOMailSync, fileSourceName, 1);
            }
        }

        /// <summary>
        /// Same flow as RemoveFromXml for conversation records, matching on encrypted
        /// ConversationId and decrypting the four conversation fields before the rewrite.
        /// </summary>
        public static void RemoveFromXmlbyConversationId(string conversationId, string fileSourceName)
        {
            // Reset for the same reason as in RemoveFromXml.
            currentSettingsDirectory = AppSettingsDirectory;
            string fileName = GetConfigFilePath("BelnoRen_Outlook", fileSourceName);
            DTOMailSyncConversation dTOMailSync = null;
            if (File.Exists(fileName))
            {
                XmlSerializer xs = new XmlSerializer(typeof(DTOMailSyncConversation));
                using (StreamReader sr = new StreamReader(fileName))
                {
                    dTOMailSync = xs.Deserialize(sr) as DTOMailSyncConversation;
                    // Every item whose stored ConversationId equals the encrypted argument is
                    // removed.
                    dTOMailSync.MailItems.RemoveAll(itemToRemove => itemToRemove.ConversationId == Cryptography.EncryptText(conversationId));
                    //Decrypting data.
                    foreach (var item in dTOMailSync.MailItems)
                    {
                        // These are the same four fields AppendXMLForConversation encrypts, so
                        // mode 1 restores them to single encryption.
                        item.ConversationId = Cryptography.DecryptText(item.ConversationId);
                        item.svSyncingPath = Cryptography.DecryptText(item.svSyncingPath);
                        item.InboxConversationSyncDateTime = Cryptography.DecryptText(item.InboxConversationSyncDateTime);
                        item.SentConversationSyncDateTime = Cryptography.DecryptText(item.SentConversationSyncDateTime);
                    }
                }
                // Called after the reader closes, and it overwrites the file with the remaining
                // conversation items.
                SaveSettings("BelnoRen_Outlook", dTOMailSync, fileSourceName, 1);
            }
        }
        #endregion
    }
}
