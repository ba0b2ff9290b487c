// Part of the Outlook stand-in program (stubs/Outlook): the mailbox, which stands in for the Exchange
// mailbox and address book behind an Outlook session. It is read from mails.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookStandIn
{
    /// <summary>
    /// The mailbox from mails.json, filled into Application.CurrentSession's Inbox and Sent Items, and
    /// the incoming mails that arrive one by one.
    /// </summary>
    public class MailStore
    {
        private readonly Dictionary<string, Outlook.AddressEntry> addressBook = new Dictionary<string, Outlook.AddressEntry>(StringComparer.OrdinalIgnoreCase);
        private readonly Queue<MailData> incoming;

        private MailStore(MailboxData mailbox)
        {
            foreach (PersonData person in mailbox.AddressBook)
            {
                addressBook[person.Email] = new Outlook.AddressEntry
                {
                    Name = person.Name,
                    Address = person.Email,
                    AddressEntryUserType = person.Exchange ? Outlook.OlAddressEntryUserType.olExchangeUserAddressEntry : Outlook.OlAddressEntryUserType.olSmtpAddressEntry,
                };
            }
            Me = Resolve(mailbox.Me);
            incoming = new Queue<MailData>(mailbox.Incoming);
        }

        /// <summary>The session's own user.</summary>
        public Outlook.AddressEntry Me { get; }

        /// <summary>
        /// Reads the mailbox file and fills the session's Inbox and Sent Items with its mails, replacing
        /// what they held. Call it before the add-in starts, so the filling raises none of its handlers.
        /// </summary>
        /// <param name="path">The mailbox file.</param>
        /// <returns>The mailbox.</returns>
        public static MailStore Load(string path)
        {
            var mailbox = JsonConvert.DeserializeObject<MailboxData>(File.ReadAllText(path));
            var store = new MailStore(mailbox);
            Outlook.NameSpace session = Outlook.Application.CurrentSession;
            store.Fill(session.Inbox, mailbox.Inbox, false);
            store.Fill(session.SentMail, mailbox.Sent, true);
            return store;
        }

        /// <summary>Resolves an e-mail address as Outlook does when it checks names.</summary>
        /// <param name="address">The e-mail address.</param>
        /// <returns>The address book entry, else a plain SMTP entry for the address.</returns>
        public Outlook.AddressEntry Resolve(string address)
        {
            return addressBook.TryGetValue(address, out Outlook.AddressEntry entry) ? entry : new Outlook.AddressEntry { Name = address, Address = address };
        }

        /// <summary>Creates an empty mail to compose, sent by the session's user.</summary>
        /// <returns>The new mail.</returns>
        public Outlook.MailItem NewMail()
        {
            return new Outlook.MailItem { Sender = Me, SenderEmailAddress = Me.Address, SenderName = Me.Name };
        }

        /// <summary>Resolves a To line such as "a; b" into the mail's recipients, replacing the old ones.</summary>
        /// <param name="mail">The mail.</param>
        /// <param name="toLine">The addresses, separated by ';' or ','.</param>
        public void SetRecipients(Outlook.MailItem mail, string toLine)
        {
            mail.Recipients.Clear();
            foreach (string address in (toLine ?? string.Empty).Split(';', ','))
            {
                if (address.Trim().Length > 0)
                {
                    mail.Recipients.Add(Resolve(address.Trim()));
                }
            }
        }

        /// <summary>Delivers the next incoming mail into the Inbox, which raises the Inbox's ItemAdd.</summary>
        /// <returns>The delivered mail, or null when none is left.</returns>
        public Outlook.MailItem ReceiveNext()
        {
            if (incoming.Count == 0)
            {
                return null;
            }
            Outlook.MailItem mail = CreateMail(incoming.Dequeue(), false);
            Outlook.Application.CurrentSession.Inbox.Items.Add(mail);
            return mail;
        }

        /// <summary>Empties a folder and files the given mails in it.</summary>
        private void Fill(Outlook.Folder folder, List<MailData> mails, bool sent)
        {
            foreach (object item in folder.Items)
            {
                folder.Items.Remove(item);
            }
            foreach (MailData data in mails)
            {
                folder.Items.Add(CreateMail(data, sent));
            }
        }

        /// <summary>Builds a mail from its data: a sent mail is from the session's user.</summary>
        private Outlook.MailItem CreateMail(MailData data, bool sent)
        {
            Outlook.AddressEntry sender = sent ? Me : Resolve(data.From);
            var mail = new Outlook.MailItem
            {
                Sender = sender,
                SenderEmailAddress = sender.Address,
                SenderName = sender.Name,
                Subject = data.Subject,
                ConversationID = data.ConversationId,
                ReceivedTime = data.Received,
                CreationTime = data.Received,
                HTMLBody = data.Body,
            };
            foreach (string address in data.To)
            {
                mail.Recipients.Add(Resolve(address));
            }
            foreach (FileData file in data.Attachments)
            {
                // Attachments.Add takes a file: the content is written to a scratch file of that name,
                // read in by Add, and the scratch file removed again.
                string folder = Path.Combine(Path.GetTempPath(), "OutlookStandIn", Guid.NewGuid().ToString("N"));
                string path = Path.Combine(folder, file.FileName);
                Directory.CreateDirectory(folder);
                File.WriteAllText(path, file.Content);
                mail.Attachments.Add(path);
                Directory.Delete(folder, true);
            }
            return mail;
        }

        /// <summary>The mailbox file.</summary>
        private class MailboxData
        {
            public string Me { get; set; }

            public List<PersonData> AddressBook { get; set; } = new List<PersonData>();

            public List<MailData> Inbox { get; set; } = new List<MailData>();

            public List<MailData> Sent { get; set; } = new List<MailData>();

            public List<MailData> Incoming { get; set; } = new List<MailData>();
        }

        /// <summary>An address book entry of the mailbox file.</summary>
        private class PersonData
        {
            public string Name { get; set; }

            public string Email { get; set; }

            public bool Exchange { get; set; }
        }

        /// <summary>A mail of the mailbox file.</summary>
        private class MailData
        {
            public string From { get; set; }

            public List<string> To { get; set; } = new List<string>();

            public string Subject { get; set; }

            public string ConversationId { get; set; }

            public DateTime Received { get; set; }

            public string Body { get; set; }

            public List<FileData> Attachments { get; set; } = new List<FileData>();
        }

        /// <summary>An attachment of the mailbox file: a text file.</summary>
        private class FileData
        {
            public string FileName { get; set; }

            public string Content { get; set; }
        }
    }
}
