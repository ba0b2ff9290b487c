using System.Windows.Forms;

namespace MeltaTor.CommonFIleConfirmation
{
    /// <summary>
    /// Modeless notice shown while the contents of a large BelnoRen folder are fetched.
    /// </summary>
    public partial class PleaseWaitForm : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PleaseWaitForm"/> class.
        /// </summary>
        /// <param name="nodePath">Path of the node whose contents are loading.</param>
        public PleaseWaitForm(string nodePath)
        {
            InitializeComponent();
            lblMessage.Text = "Loading the contents of " + nodePath + ", please wait...";
        }

        /// <summary>
        /// Paints the notice before Show() returns. Callers block the UI thread right after Show(), so
        /// the message loop would not get to paint it before they close it again.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            if (value)
            {
                Application.DoEvents();
            }
        }
    }
}
