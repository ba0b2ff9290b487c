using System.Windows.Forms;

namespace MeltaTor.CommonSearch
{
    /// <summary>
    /// Modal dialog that asks for the text to search the selected BelnoRen node for.
    /// </summary>
    public partial class SearchForm : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchForm"/> class.
        /// </summary>
        public SearchForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the entered text when the dialog was closed with Search, and an empty string when it
        /// was cancelled or closed.
        /// </summary>
        public string GetSearchString()
        {
            // The Search button closes the dialog with OK; Cancel, Esc and the close box give Cancel.
            return DialogResult == DialogResult.OK ? txtSearch.Text : string.Empty;
        }
    }
}
