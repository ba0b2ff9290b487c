// Part of the Outlook stand-in program (stubs/Outlook): a mail window, which stands in for Outlook's
// inspector: reading a mail, or composing one in its Word body editor.
using System;
using System.Linq;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookStandIn
{
    /// <summary>
    /// The inspector of one mail, in read or compose mode. While it is active it is the
    /// Application's CurrentInspector. In compose mode the body box edits HTMLBody, its caret is the
    /// mail's Caret, and what the add-in writes into HTMLBody shows in the box.
    /// </summary>
    public partial class InspectorWindow : Form
    {
        private readonly MailStore store;
        private readonly AddInHost host;
        private readonly Outlook.MailItem mail;
        private readonly bool compose;

        /// <summary>True while the body box is being given HTMLBody, so the change is not written back.</summary>
        private bool showingBody;

        /// <summary>
        /// Initializes a new instance of the <see cref="InspectorWindow"/> class.
        /// </summary>
        /// <param name="store">The mailbox, which resolves the To line.</param>
        /// <param name="host">The loaded add-in, or null when it failed to load.</param>
        /// <param name="mail">The mail to show.</param>
        /// <param name="compose">True to compose the mail, false to read it.</param>
        public InspectorWindow(MailStore store, AddInHost host, Outlook.MailItem mail, bool compose)
        {
            InitializeComponent();
            this.store = store;
            this.host = host;
            this.mail = mail;
            this.compose = compose;
            OpenFormsFilter.Exclude(this);
        }

        /// <summary>
        /// Shows the mail, becomes the current inspector and loads the window's ribbons.
        /// </summary>
        private void InspectorWindow_Load(object sender, EventArgs e)
        {
            Outlook.Application.CurrentInspector = mail.GetInspector;
            Text = (string.IsNullOrEmpty(mail.Subject) ? "Untitled" : mail.Subject) + " - Message";
            txtFrom.Text = mail.SenderName + " <" + mail.SenderEmailAddress + ">";
            txtTo.Text = string.Join("; ", mail.Recipients.Cast<Outlook.Recipient>().Select(recipient => recipient.Address));
            txtSubject.Text = mail.Subject;
            txtTo.ReadOnly = !compose;
            txtSubject.ReadOnly = !compose;
            txtBody.ReadOnly = !compose;
            btnSend.Visible = compose;
            btnAttach.Visible = compose;
            ShowAttachments();
            ShowBody();
            ShowCaret();
            mail.BodyChanged += Mail_BodyChanged;
            ribbonBar.LoadRibbons(host, compose ? "Microsoft.Outlook.Mail.Compose" : "Microsoft.Outlook.Mail.Read");
        }

        /// <summary>
        /// Makes this window the current inspector when it is activated, and before one of its ribbon
        /// buttons runs (Mono raises Activated only under a window manager that reports the active
        /// window).
        /// </summary>
        private void BecomeCurrentInspector(object sender, EventArgs e)
        {
            Outlook.Application.CurrentInspector = mail.GetInspector;
        }

        /// <summary>
        /// Stops showing the mail's body and is no longer the current inspector.
        /// </summary>
        private void InspectorWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            mail.BodyChanged -= Mail_BodyChanged;
            if (Outlook.Application.CurrentInspector == mail.GetInspector)
            {
                Outlook.Application.CurrentInspector = null;
            }
        }

        /// <summary>
        /// Resolves the edited To line into the mail's recipients.
        /// </summary>
        private void TxtTo_TextChanged(object sender, EventArgs e)
        {
            if (compose)
            {
                store.SetRecipients(mail, txtTo.Text);
            }
        }

        /// <summary>
        /// Writes the edited subject into the mail.
        /// </summary>
        private void TxtSubject_TextChanged(object sender, EventArgs e)
        {
            if (compose)
            {
                mail.Subject = txtSubject.Text;
            }
        }

        /// <summary>
        /// Writes what the user typed into HTMLBody, and the caret into the mail's Caret.
        /// </summary>
        private void TxtBody_TextChanged(object sender, EventArgs e)
        {
            if (compose && !showingBody)
            {
                mail.HTMLBody = txtBody.Text;
                mail.Caret = txtBody.SelectionStart;
            }
        }

        /// <summary>
        /// Keeps the mail's Caret where the user moved the caret with a key.
        /// </summary>
        private void TxtBody_KeyUp(object sender, KeyEventArgs e)
        {
            KeepCaret();
        }

        /// <summary>
        /// Keeps the mail's Caret where the user clicked.
        /// </summary>
        private void TxtBody_MouseUp(object sender, MouseEventArgs e)
        {
            KeepCaret();
        }

        /// <summary>
        /// Shows the HTMLBody the add-in wrote.
        /// </summary>
        private void Mail_BodyChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(Mail_BodyChanged), sender, e);
                return;
            }
            if (txtBody.Text != mail.HTMLBody)
            {
                ShowBody();
                // The add-in sets HTMLBody again after Selection.InsertAfter, so the box's caret is placed
                // once its call has returned.
                BeginInvoke(new MethodInvoker(ShowCaret));
            }
        }

        /// <summary>
        /// Attaches a file the user picks.
        /// </summary>
        private void BtnAttach_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    mail.Attachments.Add(dialog.FileName);
                    ShowAttachments();
                }
            }
        }

        /// <summary>
        /// Sends the mail, which files it in Sent Items (the add-in's ItemAdd handler runs), and closes.
        /// </summary>
        private void BtnSend_Click(object sender, EventArgs e)
        {
            ribbonBar.CallAddIn(mail.Send);
            Close();
        }

        /// <summary>
        /// Lists the mail's attachments.
        /// </summary>
        private void ShowAttachments()
        {
            lstAttachments.Items.Clear();
            lstAttachments.Items.AddRange(mail.Attachments.Cast<Outlook.Attachment>().Select(attachment => attachment.FileName).ToArray<object>());
        }

        /// <summary>
        /// Shows HTMLBody in the body box.
        /// </summary>
        private void ShowBody()
        {
            showingBody = true;
            txtBody.Text = mail.HTMLBody;
            showingBody = false;
        }

        /// <summary>
        /// Puts the body box's caret at the mail's Caret.
        /// </summary>
        private void ShowCaret()
        {
            if (!IsDisposed)
            {
                txtBody.SelectionStart = Math.Max(0, Math.Min(mail.Caret, txtBody.TextLength));
            }
        }

        /// <summary>
        /// Keeps the body box's caret in the mail's Caret while composing.
        /// </summary>
        private void KeepCaret()
        {
            if (compose)
            {
                mail.Caret = txtBody.SelectionStart;
            }
        }
    }
}
