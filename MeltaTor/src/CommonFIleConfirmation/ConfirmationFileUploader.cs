using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using MeltaTor.BusinessObject.Logging;
using MeltaTor.BusinessObject.Model;
using MeltaTor.BusinessObject.ResourceFile;
using MeltaTor.BusinessObject.Validate;
using MessageNotification = MeltaTor.BusinessObject.MessageNotification;

namespace MeltaTor.CommonFIleConfirmation
{
    /// <summary>
    /// Edit-mode dialog of the upload forms: one row per file, where the user sets the upload name,
    /// a description and whether an existing file of that name is overwritten.
    /// </summary>
    public partial class ConfirmationFileUploader : Form
    {
        /// <summary>
        /// Filled only by the Upload button, so Cancel or closing leaves it empty.
        /// </summary>
        private List<ConfirmationFileUploaderModel> confirmationFileUploaderModels = new List<ConfirmationFileUploaderModel>();

        /// <summary>
        /// Lists the files, each with its own name as the upload name.
        /// </summary>
        /// <param name="localFilePaths">The local files to upload.</param>
        public ConfirmationFileUploader(List<string> localFilePaths)
        {
            InitializeComponent();
            foreach (var localFilePath in localFilePaths)
            {
                dataGridFiles.Rows.Add(localFilePath, Path.GetFileName(localFilePath), string.Empty, false);
            }
        }

        /// <summary>
        /// The files as confirmed with the Upload button, in the listed order; an empty list when the
        /// dialog was cancelled or closed.
        /// </summary>
        /// <returns>One model per file.</returns>
        public List<ConfirmationFileUploaderModel> GetConfirmationFileUploaderModels() =>
            confirmationFileUploaderModels;

        /// <summary>
        /// Checks every upload name and closes the dialog with the rows as models. An empty name or
        /// one with a character a file name can't hold is refused and the dialog stays open.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a cell that is still being edited, so its text is read below.
                dataGridFiles.EndEdit();
                var models = new List<ConfirmationFileUploaderModel>();
                foreach (DataGridViewRow row in dataGridFiles.Rows)
                {
                    var fileName = Convert.ToString(row.Cells[colFileName.Index].Value);
                    var message = string.IsNullOrWhiteSpace(fileName) ? "Please enter a file name."
                        : FileValidation.ReplaceInvalidChars(fileName) != fileName ? CommonResource.FileFolderValidationMsg : null;
                    if (message != null)
                    {
                        dataGridFiles.CurrentCell = row.Cells[colFileName.Index];
                        MessageNotification.MessageControl.ShowWarningMessageBox(message);
                        return;
                    }
                    models.Add(new ConfirmationFileUploaderModel()
                    {
                        FilePath = Convert.ToString(row.Cells[colOriginalFile.Index].Value),
                        FileName = fileName,
                        Description = Convert.ToString(row.Cells[colDescription.Index].Value),
                        OverWriteStatus = Convert.ToBoolean(row.Cells[colOverwrite.Index].Value)
                    });
                }
                confirmationFileUploaderModels = models;
                // Closes the modal dialog.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageNotification.MessageControl.ShowErrorMessageBox(ex.Message);
                LogMessage.LogError(ex);
            }
        }
    }
}
