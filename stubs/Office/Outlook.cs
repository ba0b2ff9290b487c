// Stand-in for the Outlook object model (Microsoft.Office.Interop.Outlook), with only the members that the
// add-in calls. Outlook itself can't run here; the Outlook stand-in program (stubs/Outlook) fills these
// objects from its data file and shows them. Members marked "host side" are what that program uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlBodyFormat { olFormatUnspecified = 0, olFormatPlain = 1, olFormatHTML = 2, olFormatRichText = 3 }

    public enum OlSaveAsType { olTXT = 0, olRTF = 1, olTemplate = 2, olMSG = 3, olDoc = 4, olHTML = 5 }

    public enum OlUserPropertyType { olText = 1, olNumber = 3, olDateTime = 5, olYesNo = 6 }

    public enum OlAddressEntryUserType { olExchangeUserAddressEntry = 0, olExchangeRemoteUserAddressEntry = 5, olSmtpAddressEntry = 30 }

    public enum OlMailRecipientType { olOriginator = 0, olTo = 1, olCC = 2, olBCC = 3 }

    public enum OlDefaultFolders { olFolderSentMail = 5, olFolderInbox = 6 }

    public delegate void ItemsEvents_ItemAddEventHandler(object Item);

    /// <summary>
    /// Outlook runs as a single instance, so every Application object, however created, sees the same
    /// session and windows.
    /// </summary>
    public class Application
    {
        /// <summary>Host side: the main window, the foremost item window and the session.</summary>
        public static Explorer CurrentExplorer { get; set; } = new Explorer();
        public static Inspector CurrentInspector { get; set; }
        public static NameSpace CurrentSession { get; } = new NameSpace();

        public NameSpace Session => CurrentSession;

        public Explorer ActiveExplorer() => CurrentExplorer;

        public Inspector ActiveInspector() => CurrentInspector;
    }

    public class Explorer
    {
        public Selection Selection { get; } = new Selection();

        public NameSpace Session => Application.CurrentSession;
    }

    /// <summary>The selected items of an explorer; 1-based like every Outlook collection.</summary>
    public class Selection : IEnumerable
    {
        private readonly List<object> items = new List<object>();

        public int Count => items.Count;

        public dynamic this[object Index] => items[Convert.ToInt32(Index) - 1];

        /// <summary>Host side: replaces the selection.</summary>
        public void Select(params object[] selected)
        {
            items.Clear();
            items.AddRange(selected.Where(item => item != null));
        }

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class NameSpace
    {
        public NameSpace()
        {
            Inbox = new Folder("Inbox");
            SentMail = new Folder("Sent Items");
        }

        public Categories Categories { get; } = new Categories();

        /// <summary>Host side: the two folders the stand-in keeps.</summary>
        public Folder Inbox { get; }
        public Folder SentMail { get; }

        public Folder GetDefaultFolder(OlDefaultFolders FolderType) => FolderType == OlDefaultFolders.olFolderInbox ? Inbox : SentMail;
    }

    public class Category
    {
        public string Name { get; set; }
    }

    /// <summary>The session's master category list.</summary>
    public class Categories : IEnumerable
    {
        private readonly List<Category> categories = new List<Category>();

        public int Count => categories.Count;

        /// <summary>1-based index, or a category name.</summary>
        public Category this[object Index] => Index is string name ? categories.Find(c => c.Name == name) : categories[Convert.ToInt32(Index) - 1];

        public Category Add(string Name, object Color = null, object ShortcutKey = null)
        {
            var category = new Category { Name = Name };
            categories.Add(category);
            return category;
        }

        public IEnumerator GetEnumerator() => categories.GetEnumerator();
    }

    public class Folder
    {
        public Folder(string name)
        {
            Name = name;
            Items = new Items(this);
        }

        public string Name { get; }

        public Items Items { get; }
    }

    public class Items : IEnumerable
    {
        private readonly List<object> items = new List<object>();
        private readonly Folder folder;

        public Items(Folder folder)
        {
            this.folder = folder;
        }

        public event ItemsEvents_ItemAddEventHandler ItemAdd;

        public int Count => items.Count;

        public object this[object Index] => items[Convert.ToInt32(Index) - 1];

        /// <summary>Host side: files an item in the folder and raises ItemAdd, as Outlook does for new mail.</summary>
        public void Add(object item)
        {
            if (item is MailItem mail)
            {
                mail.Parent = folder;
            }
            items.Add(item);
            ItemAdd?.Invoke(item);
        }

        /// <summary>Host side.</summary>
        public void Remove(object item) => items.Remove(item);

        public IEnumerator GetEnumerator() => items.ToList().GetEnumerator();
    }

    /// <summary>An item window. WordEditor is the body editor, reached at run time like Word's Document.</summary>
    public class Inspector
    {
        public Inspector(MailItem item)
        {
            CurrentItem = item;
            WordEditor = new WordDocument(item);
        }

        public object CurrentItem { get; }

        public dynamic WordEditor { get; }
    }

    public class WordDocument
    {
        public WordDocument(MailItem item)
        {
            Application = new WordApplication(item);
        }

        public WordApplication Application { get; }
    }

    public class WordApplication
    {
        public WordApplication(MailItem item)
        {
            Selection = new WordSelection(item);
        }

        public WordSelection Selection { get; }
    }

    /// <summary>The caret in the body: text inserted here is in HTMLBody at once.</summary>
    public class WordSelection
    {
        private readonly MailItem item;

        public WordSelection(MailItem item)
        {
            this.item = item;
        }

        public void InsertAfter(string Text)
        {
            string body = item.HTMLBody ?? string.Empty;
            item.Caret = Math.Max(0, Math.Min(item.Caret, body.Length));
            // Setting HTMLBody moves the caret past the text.
            item.HTMLBody = body.Insert(item.Caret, Text);
        }
    }

    public class MailItem
    {
        private Inspector inspector;
        private string htmlBody = "<html><body></body></html>";

        public MailItem()
        {
            CreationTime = DateTime.Now;
            ReceivedTime = CreationTime;
            Caret = htmlBody.IndexOf("</body>");
        }

        /// <summary>Host side: raised after HTMLBody changes, so an open window can show it.</summary>
        public event EventHandler BodyChanged;

        /// <summary>Host side: the caret position in HTMLBody.</summary>
        public int Caret { get; set; }

        public object Parent { get; set; }

        public Attachments Attachments { get; } = new Attachments();

        public Recipients Recipients { get; } = new Recipients();

        public AddressEntry Sender { get; set; }

        public string SenderEmailAddress { get; set; }

        public string SenderName { get; set; }

        public UserProperties UserProperties { get; } = new UserProperties();

        public string Categories { get; set; }

        public OlBodyFormat BodyFormat { get; set; } = OlBodyFormat.olFormatHTML;

        public string ConversationID { get; set; } = Guid.NewGuid().ToString("N").ToUpperInvariant();

        public string Subject { get; set; }

        public string HTMLBody
        {
            get => htmlBody;
            set
            {
                // Word leaves the caret after what was put in before it: it keeps its distance from the end.
                Caret = Math.Max(0, (value ?? string.Empty).Length - (htmlBody ?? string.Empty).Length + Caret);
                htmlBody = value;
                BodyChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public DateTime ReceivedTime { get; set; }

        public DateTime CreationTime { get; set; }

        public Inspector GetInspector => inspector ?? (inspector = new Inspector(this));

        /// <summary>The stand-in keeps its items in memory only: there is nothing to store.</summary>
        public void Save()
        {
        }

        /// <summary>Writes the message to Path, as a plain RFC 822 text rather than Outlook's binary .msg.</summary>
        public void SaveAs(string Path, object Type = null)
        {
            var text = new StringBuilder();
            text.AppendLine("From: " + SenderName + " <" + SenderEmailAddress + ">");
            text.AppendLine("To: " + string.Join("; ", Recipients.Cast<Recipient>().Select(r => r.Name + " <" + r.Address + ">")));
            text.AppendLine("Subject: " + Subject);
            text.AppendLine("Date: " + ReceivedTime.ToString("r"));
            text.AppendLine("Thread-Index: " + ConversationID);
            text.AppendLine("Content-Type: text/html; charset=utf-8");
            text.AppendLine();
            text.AppendLine(HTMLBody);
            File.WriteAllText(Path, text.ToString());
        }

        /// <summary>Sends the mail: it is filed in Sent Items, from the session's own user.</summary>
        public void Send()
        {
            CreationTime = DateTime.Now;
            Application.CurrentSession.SentMail.Items.Add(this);
        }
    }

    public class Attachment
    {
        public string FileName { get; set; }

        /// <summary>Host side: the attachment's bytes.</summary>
        public byte[] Content { get; set; }

        public void SaveAsFile(string Path) => File.WriteAllBytes(Path, Content);
    }

    public class Attachments : IEnumerable
    {
        private readonly List<Attachment> attachments = new List<Attachment>();

        public int Count => attachments.Count;

        public Attachment this[object Index] => attachments[Convert.ToInt32(Index) - 1];

        /// <summary>Attaches a file: Source is its path.</summary>
        public Attachment Add(object Source)
        {
            var attachment = new Attachment { FileName = System.IO.Path.GetFileName((string)Source), Content = File.ReadAllBytes((string)Source) };
            attachments.Add(attachment);
            return attachment;
        }

        public IEnumerator GetEnumerator() => attachments.GetEnumerator();
    }

    /// <summary>An address book entry; Exchange entries resolve to an ExchangeUser.</summary>
    public class AddressEntry
    {
        public string Name { get; set; }

        public string Address { get; set; }

        public OlAddressEntryUserType AddressEntryUserType { get; set; } = OlAddressEntryUserType.olSmtpAddressEntry;

        public ExchangeUser GetExchangeUser() =>
            AddressEntryUserType == OlAddressEntryUserType.olSmtpAddressEntry ? null : new ExchangeUser { PrimarySmtpAddress = Address };
    }

    public class ExchangeUser
    {
        public string PrimarySmtpAddress { get; set; }
    }

    public class PropertyAccessor
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public dynamic GetProperty(string SchemaName) => properties.TryGetValue(SchemaName, out object value) ? value : null;

        public void SetProperty(string SchemaName, object Value) => properties[SchemaName] = Value;
    }

    public class Recipient
    {
        /// <summary>PR_SMTP_ADDRESS, the property that holds a recipient's SMTP address.</summary>
        public const string SmtpAddressProperty = "http://schemas.microsoft.com/mapi/proptag/0x39FE001E";

        public Recipient(AddressEntry entry, int type)
        {
            AddressEntry = entry;
            Type = type;
            PropertyAccessor.SetProperty(SmtpAddressProperty, entry.Address);
        }

        public int Type { get; set; }

        public string Name => AddressEntry.Name;

        public string Address => AddressEntry.Address;

        public AddressEntry AddressEntry { get; }

        public PropertyAccessor PropertyAccessor { get; } = new PropertyAccessor();
    }

    public class Recipients : IEnumerable
    {
        private readonly List<Recipient> recipients = new List<Recipient>();

        public int Count => recipients.Count;

        public Recipient this[object Index] => recipients[Convert.ToInt32(Index) - 1];

        /// <summary>Host side: adds a resolved recipient.</summary>
        public Recipient Add(AddressEntry entry, OlMailRecipientType type = OlMailRecipientType.olTo)
        {
            var recipient = new Recipient(entry, (int)type);
            recipients.Add(recipient);
            return recipient;
        }

        /// <summary>Host side.</summary>
        public void Clear() => recipients.Clear();

        public IEnumerator GetEnumerator() => recipients.GetEnumerator();
    }

    public class UserProperty
    {
        public string Name { get; set; }

        public dynamic Value { get; set; }
    }

    public class UserProperties : IEnumerable
    {
        private readonly List<UserProperty> properties = new List<UserProperty>();

        public int Count => properties.Count;

        public UserProperty this[object Index] => Index is string name ? Find(name) : properties[Convert.ToInt32(Index) - 1];

        public UserProperty Find(string Name, object Custom = null) => properties.Find(p => p.Name == Name);

        /// <summary>Adding a name that exists returns the existing property.</summary>
        public UserProperty Add(string Name, OlUserPropertyType Type, object AddToFolderFields = null, object DisplayFormat = null)
        {
            var property = Find(Name);
            if (property == null)
            {
                property = new UserProperty { Name = Name };
                properties.Add(property);
            }
            return property;
        }

        public IEnumerator GetEnumerator() => properties.GetEnumerator();
    }
}
