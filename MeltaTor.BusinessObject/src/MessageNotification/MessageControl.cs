using System.Windows.Forms;

namespace MeltaTor.BusinessObject.MessageNotification
{
    /// <summary>
    /// Modal message boxes. DefaultDesktopOnly lets them show from worker threads too, which have no
    /// owner window.
    /// </summary>
    public static class MessageControl
    {
        public static void ShowErrorMessageBox(string message) => Show(message, "Error", MessageBoxIcon.Error);

        public static void ShowWarningMessageBox(string message) => Show(message, "Warning", MessageBoxIcon.Warning);

        public static void ShowSucessMessageBox(string message) => Show(message, "Success", MessageBoxIcon.Information);

        private static void Show(string message, string caption, MessageBoxIcon icon) =>
            MessageBox.Show(message, caption, MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
    }
}
