// Part of the Outlook stand-in program (stubs/Outlook): the main window, which stands in for Outlook's
// explorer: its ribbon, folder list and mail list.
using System;
using System.Linq;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookStandIn
{
    /// <summary>
    /// The explorer: the ribbon bar, the folders and their mails; its selection is the explorer's
    /// Selection. Closing it unloads the add-in and ends the program.
    /// </summary>
    public partial class ExplorerWindow : Form
    {
        private readonly MailStore store;
        private readonly AddInHost host;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExplorerWindow"/> class.
        /// </summary>
        /// <param name="store">The mailbox.</param>
        /// <param name="host">The loaded add-in, or null when it failed to load.</param>
        public ExplorerWindow(MailStore store, AddInHost host)
        {
            InitializeComponent();
            this.store = store;
            this.host = host;
            OpenFormsFilter.Exclude(this);
        }

        /// <summary>
        /// Shows the folders with the Inbox selected and loads the explorer's ribbons.
        /// </summary>
        private void ExplorerWindow_Load(object sender, EventArgs e)
        {
            lstFolders.Items.Add(Outlook.Application.CurrentSession.Inbox);
            lstFolders.Items.Add(Outlook.Application.CurrentSession.SentMail);
            lstFolders.SelectedIndex = 0;
            ribbonBar.LoadRibbons(host, "Microsoft.Outlook.Explorer");
            tmrRefresh.Start();
        }

        /// <summary>
        /// Unloads the add-in.
        /// </summary>
        private void ExplorerWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            tmrRefresh.Stop();
            if (host != null)
            {
                ribbonBar.CallAddIn(host.Shutdown);
            }
        }

        /// <summary>
        /// Shows the mails of the chosen folder.
        /// </summary>
        private void LstFolders_SelectedIndexChanged(object sender, EventArgs e)
        {
            lvMails.Items.Clear();
            ShowMails();
            SelectMails();
        }

        /// <summary>
        /// Mirrors the list's selection into the explorer's Selection.
        /// </summary>
        private void LvMails_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectMails();
        }

        /// <summary>
        /// Opens the double-clicked mail.
        /// </summary>
        private void LvMails_ItemActivate(object sender, EventArgs e)
        {
            OpenSelectedMail();
        }

        /// <summary>
        /// Opens the selected mail.
        /// </summary>
        private void BtnOpen_Click(object sender, EventArgs e)
        {
            OpenSelectedMail();
        }

        /// <summary>
        /// Opens a new mail to compose.
        /// </summary>
        private void BtnNewMail_Click(object sender, EventArgs e)
        {
            new InspectorWindow(store, host, store.NewMail(), true).Show();
        }

        /// <summary>
        /// Delivers the next incoming mail into the Inbox; the add-in's ItemAdd handler runs.
        /// </summary>
        private void BtnReceive_Click(object sender, EventArgs e)
        {
            ribbonBar.ShowStatus(string.Empty);
            ribbonBar.CallAddIn(() =>
            {
                Outlook.MailItem mail = store.ReceiveNext();
                ribbonBar.ShowStatus(mail == null ? "No more incoming mail." : "Received: " + mail.Subject);
            });
            ShowMails();
        }

        /// <summary>
        /// Shows what the add-in changed in the mails meanwhile.
        /// </summary>
        private void TmrRefresh_Tick(object sender, EventArgs e)
        {
            ShowMails();
        }

        /// <summary>
        /// Brings the mail list up to date with the chosen folder, changing only the rows that differ.
        /// </summary>
        private void ShowMails()
        {
            var mails = ((lstFolders.SelectedItem as Outlook.Folder)?.Items.OfType<Outlook.MailItem>() ?? Enumerable.Empty<Outlook.MailItem>()).ToList();
            for (int index = 0; index < mails.Count; index++)
            {
                Outlook.MailItem mail = mails[index];
                string[] texts =
                {
                    mail.SenderName ?? string.Empty,
                    string.Join("; ", mail.Recipients.Cast<Outlook.Recipient>().Select(recipient => recipient.Name)),
                    mail.Subject ?? string.Empty,
                    mail.ReceivedTime.ToString("yyyy-MM-dd HH:mm"),
                    mail.Categories ?? string.Empty,
                };
                if (index == lvMails.Items.Count)
                {
                    lvMails.Items.Add(new ListViewItem(texts) { Tag = mail });
                    continue;
                }
                ListViewItem item = lvMails.Items[index];
                if (item.Tag != mail)
                {
                    item.Tag = mail;
                    item.Selected = false;
                }
                for (int column = 0; column < texts.Length; column++)
                {
                    if (item.SubItems[column].Text != texts[column])
                    {
                        item.SubItems[column].Text = texts[column];
                    }
                }
            }
            while (lvMails.Items.Count > mails.Count)
            {
                lvMails.Items.RemoveAt(lvMails.Items.Count - 1);
            }
        }

        /// <summary>
        /// Makes the selected mails the explorer's Selection.
        /// </summary>
        private void SelectMails()
        {
            Outlook.Application.CurrentExplorer.Selection.Select(lvMails.SelectedItems.Cast<ListViewItem>().Select(item => item.Tag).ToArray());
        }

        /// <summary>
        /// Opens the first selected mail in a read window.
        /// </summary>
        private void OpenSelectedMail()
        {
            if (lvMails.SelectedItems.Count > 0)
            {
                new InspectorWindow(store, host, (Outlook.MailItem)lvMails.SelectedItems[0].Tag, false).Show();
            }
        }
    }
}
