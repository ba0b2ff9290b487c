// Test support: the add-in loaded by the Outlook stand-in's host (AddInHost, MailStore) on one UI thread,
// a fresh vault stand-in and settings for each test, and what a user does: click ribbon buttons, pick
// tree nodes, tick boxes, press buttons, answer message boxes and file dialogs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MeltaTor.BusinessObject.Model.RequestDTO;
using MeltaTor.Common;
using Microsoft.Office.Tools.Ribbon;
using OutlookStandIn;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace MeltaTor.Tests.Support
{
    public static class Ui
    {
        private static Control invoker;

        /// <summary>What held the window's thread up for good; the tests after it fail at once.</summary>
        private static string heldUpBy;

        public static AddInHost Host { get; private set; }

        public static MailStore Mailbox { get; private set; }

        /// <summary>What the add-in traced, which is where LogMessage records errors.</summary>
        public static readonly StringWriter Log = new StringWriter();

        /// <summary>
        /// Loads the add-in once; then, for each test, closes what the last one left open, restarts the
        /// vault stand-in, removes the saved settings and, unless told not to, signs Alice in.
        /// </summary>
        public static void Start(bool signIn = true)
        {
            if (invoker == null)
            {
                System.Diagnostics.Trace.Listeners.Add(new System.Diagnostics.TextWriterTraceListener(Log));
                var ready = new ManualResetEvent(false);
                var thread = new Thread(() =>
                {
                    invoker = new Control();
                    invoker.CreateControl();
                    ready.Set();
                    Application.Run();
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                ready.WaitOne();
                // Mono's file dialog opens in the working folder (test.sh gives it no remembered one) and makes
                // thumbnails of the pictures there on a thread that can deadlock with the dialog's closing:
                // the tests work in a folder of their own, with no pictures in it.
                Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "MeltaTor.Tests")).FullName);
                // The add-in opens BaseDirectory + "\\Images\\X.png"; the runner's base directory has no
                // trailing separator, so the files get that name beside it too, as the build gives them
                // in the output folder.
                string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                foreach (string file in Directory.GetFiles(baseDirectory, "*", SearchOption.AllDirectories).Where(f => f.Contains("/Images/") || f.Contains("/HtmlTemplates/")))
                {
                    File.Copy(file, baseDirectory + "\\" + Path.GetFileName(Path.GetDirectoryName(file)) + "\\" + Path.GetFileName(file), true);
                }
                Run(() =>
                {
                    Mailbox = MailStore.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mails.json"));
                    Host = new AddInHost("MeltaTor");
                });
            }
            Run(() => Forms().ForEach(form => form.Close()));
            Service.Restart();
            foreach (string setting in new[] { "Setting", "ContentSetting", "NotificationSetting", "InboxSync", "SentboxSync", "ConversationSync" })
            {
                UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(DTOUserDeatail), "Setting");
                File.Delete(UserSettings.GetConfigFilePath("BelnoRen_Outlook", setting));
            }
            if (signIn)
            {
                Assert.True(AppManager.SaveUserSettings(Service.SignIn(), string.Empty, false, Service.Alice));
            }
        }

        public static void Run(Action action) => Call(invoker, action);

        public static T Run<T>(Func<T> function) => (T)Call(invoker, function);

        /// <summary>
        /// Runs the call on the control's thread and waits for it; a call held up there (by a message box
        /// that nobody answers) fails the test instead of hanging the run.
        /// </summary>
        private static object Call(Control control, Delegate call)
        {
            if (heldUpBy != null)
            {
                Assert.Fail(heldUpBy);
            }
            IAsyncResult result = control.BeginInvoke(call);
            if (!result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30)))
            {
                // Read off this thread, as it stands: the window's thread can't be asked.
                heldUpBy = "The window's thread is held up | " + string.Join(" | ", Forms().Select(form => form.Name + " " + MessageText(form)));
                Assert.Fail(heldUpBy);
            }
            return control.EndInvoke(result);
        }

        /// <summary>Runs the action on the UI thread without waiting, for an action that opens a modal window.</summary>
        public static void Post(Action action) => invoker.BeginInvoke(action);

        /// <summary>Waits until the probe, run on the UI thread, gives a value (not null or false).</summary>
        public static T WaitFor<T>(Func<T> probe, string what, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (true)
            {
                T value = Run(probe);
                if (!Equals(value, default(T)))
                {
                    return value;
                }
                Assert.True(DateTime.Now < end, "Timed out waiting for " + what);
                Thread.Sleep(100);
            }
        }

        /// <summary>The add-in's open windows (the stand-in's own windows aren't among them, as in Outlook).</summary>
        public static List<Form> Forms() => OpenFormsFilter.OpenForms();

        public static Form WaitForForm(string name) => WaitFor(() => Forms().FirstOrDefault(form => form.Name == name && form.Visible), "the form " + name);

        public static void WaitClosed(Form form) => WaitFor(() => form.IsDisposed || !form.Visible, "the form " + form.Name + " to close");

        public static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>Runs the action on the window's own thread (a dialog can belong to a worker thread).</summary>
        public static void On(Form form, Action action) => Call(form, action);

        /// <summary>Clicks a button of a window; with wait false for a button that opens a modal window.</summary>
        public static void Press(Form form, string buttonName, bool wait = true)
        {
            Action click = () => Find<Button>(form, buttonName).PerformClick();
            if (wait)
            {
                Call(form, click);
            }
            else
            {
                form.BeginInvoke(click);
            }
        }

        /// <summary>The add-in's designer ribbon of the given class, as the explorer has it.</summary>
        public static RibbonBase Ribbon(string className) => Host.Ribbons.Single(ribbon => ribbon.GetType().Name == className);

        /// <summary>The add-in's designer ribbon of that name, as a window with the given ribbon ID loads it.</summary>
        public static RibbonBase LoadRibbon(string ribbonId, string name) => Run(() => Host.LoadRibbons(ribbonId)).Single(ribbon => ribbon.Name == name);

        /// <summary>A ribbon control, found by name, also inside split buttons.</summary>
        public static RibbonControl Control(RibbonBase ribbon, string controlName) =>
            ribbon.Tabs.SelectMany(tab => tab.Groups).SelectMany(group => group.Items)
                .SelectMany(item => item is RibbonSplitButton split ? split.Items.Prepend(split) : new[] { item })
                .Single(item => item.Name == controlName);

        /// <summary>Clicks a ribbon control, as Office does.</summary>
        public static void Click(RibbonBase ribbon, string controlName) => Post(Control(ribbon, controlName).PerformClick);

        /// <summary>Selects a mail in the explorer: the first in the folder with that subject.</summary>
        public static Outlook.MailItem Select(Outlook.Folder folder, string subject)
        {
            Outlook.MailItem mail = folder.Items.Cast<Outlook.MailItem>().First(item => item.Subject == subject);
            Outlook.Application.CurrentExplorer.Selection.Select(mail);
            return mail;
        }

        /// <summary>Opens the tree node at the path (texts from the root), as a user expands and clicks them.</summary>
        public static TreeNode Pick(TreeView tree, params string[] path)
        {
            TreeNode node = WaitFor(() => tree.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == path[0]), "the account " + path[0]);
            foreach (string name in path.Skip(1))
            {
                TreeNode parent = node;
                Run(parent.Expand);
                node = WaitFor(() => parent.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == name), "the node " + name);
            }
            Run(() => UserEvent(tree, "OnAfterSelect", new TreeViewEventArgs(node, TreeViewAction.ByMouse), () => tree.SelectedNode = node));
            return node;
        }

        /// <summary>Ticks (or unticks) a tree node's check box as a user does.</summary>
        public static void Check(TreeView tree, TreeNode node, bool ticked = true) =>
            Run(() => UserEvent(tree, "OnAfterCheck", new TreeViewEventArgs(node, TreeViewAction.ByMouse), () => node.Checked = ticked));

        /// <summary>Types a label into the node's open label editor and ends the edit; with wait false when it shows a message.</summary>
        public static void EditLabel(TreeView tree, TreeNode node, string label, bool wait = true)
        {
            Action edit = () =>
            {
                tree.Controls.OfType<TextBox>().Single().Text = label;
                node.EndEdit(false);
            };
            if (wait)
            {
                Run(edit);
            }
            else
            {
                Post(edit);
            }
        }

        /// <summary>
        /// Does the change, then raises the tree's event as the user's doing: the forms act only on what
        /// the user does, and a change made in code says it came from code.
        /// </summary>
        private static void UserEvent(TreeView tree, string raise, TreeViewEventArgs e, Action change)
        {
            change();
            typeof(TreeView).GetMethod(raise, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { e });
        }

        /// <summary>
        /// Waits for a message box, presses the button with that text, and returns the message. A box of
        /// the window thread is answered once the handler that showed it has gone on to its end, or to
        /// the next window it opens, as a user waits for the program to answer.
        /// </summary>
        public static string Answer(string button)
        {
            Form box = WaitFor(() => Forms().FirstOrDefault(form => form.GetType().Name == "MessageBoxForm" && form.Visible), "a message box");
            string text = MessageText(box);
            Button pressed = box.Controls.OfType<Button>().Single(b => b.Text.Replace("&", string.Empty) == button);
            bool ownThread = Run(() => !box.InvokeRequired);
            int depth = Run(MessageLoops);
            List<Form> open = Run(() => Forms().Where(form => form.Visible).ToList());
            box.BeginInvoke(new Action(pressed.PerformClick));
            WaitClosed(box);
            if (ownThread)
            {
                WaitFor(() => MessageLoops() < depth || Forms().Any(form => form.Visible && !open.Contains(form)), "the answer to be handled");
            }
            return text;
        }

        /// <summary>How many message loops the window thread is in: a handler that waits in a dialog or pumps adds one.</summary>
        private static int MessageLoops() => new System.Diagnostics.StackTrace().GetFrames().Count(frame => frame.GetMethod().Name == "RunLoop" || frame.GetMethod().Name == "DoEvents");

        /// <summary>A message box's text (null for another window).</summary>
        private static string MessageText(Form box) => (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box);

        /// <summary>Waits for a file dialog, enters the path and presses its Open button.</summary>
        public static void ChooseFile(string path)
        {
            Form dialog = WaitFor(() => Forms().FirstOrDefault(form => form.GetType().Name == "DialogForm" && form.Visible), "a file dialog");
            object owner = dialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            Func<string, object> field = name => typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
            // Mono's dialog deadlocks when it is closed while it still fills its file list.
            Thread.Sleep(2000);
            dialog.BeginInvoke(new Action(() =>
            {
                ((ComboBox)field("fileNameComboBox")).Text = path;
                ((Button)field("openSaveButton")).PerformClick();
            }));
            WaitClosed(dialog);
        }
    }
}
