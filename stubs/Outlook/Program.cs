// Part of the Outlook stand-in program (stubs/Outlook): its entry point, which stands in for starting
// Outlook: open the mailbox, load the add-in, show the main window.
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;

namespace OutlookStandIn
{
    /// <summary>
    /// Starts the Outlook stand-in.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Fills the mailbox from mails.json, then loads the add-in named by the AddIn setting and shows
        /// the main window; when the add-in fails to load, the error is shown and the window opens
        /// without it.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MailStore store = MailStore.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mails.json"));
            AddInHost host = null;
            try
            {
                host = new AddInHost(ConfigurationManager.AppSettings["AddIn"]);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                MessageBox.Show("The add-in could not be loaded: " + ex.GetBaseException().Message, "Outlook (stand-in)", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Application.Run(new ExplorerWindow(store, host));
        }
    }
}
