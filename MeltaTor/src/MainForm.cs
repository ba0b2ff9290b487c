using System;
using System.Windows.Forms;
using MeltaTor.BusinessObject.Logging;

namespace MeltaTor
{
    /// <summary>
    /// Tells the user that nobody is signed in to BelnoRen and offers the sign-in window.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MainForm"/> class. Callers create it often
        /// and throw it away, so it does nothing else.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the sign-in window in place of this one.
        /// </summary>
        private void btnSignIn_Click(object sender, EventArgs e)
        {
            try
            {
                UserSetupForm userSetupForm = new UserSetupForm();
                userSetupForm.Show();
                userSetupForm.TopMost = true;
                Close();
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
        }

        /// <summary>
        /// Closes the window.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
